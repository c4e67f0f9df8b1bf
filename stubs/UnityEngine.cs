// Stand-in for the Unity engine, the host program, which is not here and is not rebuilt: only the
// members these scripts call, and a player loop that calls their Unity messages as Unity does.
// The host (example, tests) moves the loop with PlayerLoop.Frame or PlayerLoop.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Destroy here takes effect at once, so the object's components are removed and OnDisable
        /// and OnDestroy run before the call returns, unlike Unity, which delays destruction until
        /// after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => PlayerLoop.Destroy(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A Transform is added unless one of the given components is a Transform.</summary>
        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            if (!componentTypes.Any(typeof(Transform).IsAssignableFrom))
            {
                AddComponent(typeof(Transform));
            }

            foreach (var type in componentTypes)
            {
                AddComponent(type);
            }
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (var require in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (!components.Any(require.requiredComponent.IsInstanceOfType))
                {
                    AddComponent(require.requiredComponent);
                }
            }

            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.Add(behaviour);
            }

            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }

            activeSelf = value;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (value)
                {
                    PlayerLoop.Enable(behaviour);
                }
                else
                {
                    behaviour.StopAllCoroutines();
                    PlayerLoop.Send(behaviour, "OnDisable");
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
    }

    public class RectTransform : Transform
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started, destroyed;
        private readonly List<Routine> _routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { body = routine };
            _routines.Add(running);
            // A coroutine started during Update that yields null is stepped again in the same
            // frame's Resume(false) pass, because Resume copies the routine list only when it
            // runs, unlike Unity, which resumes it in the next frame.
            running.Step(_routines);
        }

        public void StopAllCoroutines() => _routines.Clear();

        /// <summary>Resumes the coroutines whose wait is over: the end-of-frame ones or the others.</summary>
        internal void Resume(bool endOfFrame)
        {
            foreach (var routine in _routines.ToList())
            {
                if (routine.wait is WaitForEndOfFrame == endOfFrame &&
                    (routine.wait is not WaitForSeconds || Time.time >= routine.until))
                {
                    routine.Step(_routines);
                }
            }
        }

        private class Routine
        {
            public IEnumerator body;
            public object wait;
            public float until;

            public void Step(List<Routine> owner)
            {
                if (!body.MoveNext())
                {
                    owner.Remove(this);
                    return;
                }

                // Any yielded value other than WaitForSeconds or WaitForEndOfFrame, including a
                // nested IEnumerator, only waits one pass here, unlike Unity, which runs a yielded
                // IEnumerator as a nested coroutine.
                wait = body.Current;
                if (wait is WaitForSeconds seconds)
                {
                    until = Time.time + seconds.seconds;
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredComponent;

        public RequireComponent(Type requiredComponent) => this.requiredComponent = requiredComponent;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to the console, not the Unity log, so a test that swaps Console.Out can read
        /// them as plain text.
        /// </summary>
        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);

        public static void LogErrorFormat(string format, params object[] args) =>
            Console.WriteLine("Error: " + format, args);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// The stand-in's own player loop: Awake and OnEnable when a component is added to an active
    /// object, Start before its first frame, Update each frame, then the coroutines.
    /// </summary>
    public static class PlayerLoop
    {
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();

        /// <summary>Runs one frame after moving the clock by deltaTime seconds.</summary>
        public static void Frame(float deltaTime = 1 / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var live = Behaviours.ToList();
            foreach (var behaviour in live.Where(b => Active(b) && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            foreach (var behaviour in live.Where(Active))
            {
                Send(behaviour, "Update");
            }

            foreach (var behaviour in live.Where(Active))
            {
                behaviour.Resume(false);
            }

            foreach (var behaviour in live.Where(Active))
            {
                behaviour.Resume(true);
            }
        }

        /// <summary>Runs frames until the clock has moved by the given seconds.</summary>
        public static void Run(float seconds, float deltaTime = 1 / 60f)
        {
            for (var end = Time.time + seconds; Time.time < end;)
            {
                Frame(deltaTime);
            }
        }

        private static bool Active(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeSelf;

        internal static void Add(MonoBehaviour behaviour)
        {
            Behaviours.Add(behaviour);
            if (behaviour.gameObject.activeSelf)
            {
                Enable(behaviour);
            }
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }

            Send(behaviour, "OnEnable");
        }

        internal static void Destroy(Object obj)
        {
            var gameObject = obj as GameObject ?? ((Component)obj).gameObject;
            foreach (var component in obj is GameObject ? gameObject.components.ToList() : new List<Component> { (Component)obj })
            {
                gameObject.components.Remove(component);
                if (component is MonoBehaviour behaviour && !behaviour.destroyed)
                {
                    behaviour.destroyed = true;
                    Behaviours.Remove(behaviour);
                    if (gameObject.activeSelf)
                    {
                        Send(behaviour, "OnDisable");
                    }

                    Send(behaviour, "OnDestroy");
                    behaviour.StopAllCoroutines();
                }
            }
        }

        /// <summary>Calls the Unity message that the component's class, or the nearest class it derives from, declares.</summary>
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction _listeners;

        public void AddListener(UnityAction call) => _listeners += call;

        public void RemoveAllListeners() => _listeners = null;

        public void Invoke() => _listeners?.Invoke();
    }
}
