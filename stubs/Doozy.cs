// Stand-in for Doozy UI Manager (outside code): signals sent to the streams that listen to them, and a
// button whose click (the host's part) invokes the Event of its PointerClick behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Doozy.Runtime.Signals
{
    public static class Signal
    {
        public static void Send(string streamCategory, string streamName) =>
            SignalStream.Get(streamCategory, streamName).OnSignal?.Invoke();
    }

    public class SignalStream
    {
        private static readonly Dictionary<(string, string), SignalStream> Streams = new Dictionary<(string, string), SignalStream>();

        public Action OnSignal;

        public static SignalStream Get(string category, string name)
        {
            if (!Streams.TryGetValue((category, name), out var stream))
            {
                Streams[(category, name)] = stream = new SignalStream();
            }

            return stream;
        }
    }
}

namespace Doozy.Runtime.UIManager
{
    public class UIBehaviour
    {
        public enum Name
        {
            PointerClick
        }

        public UIBehaviour(Name name) => this.name = name;

        public Name name { get; }

        public UnityEvent Event { get; } = new UnityEvent();
    }

    public class UIBehaviours
    {
        internal readonly List<UIBehaviour> items = new List<UIBehaviour>();

        public UIBehaviour AddBehaviour(UIBehaviour.Name name)
        {
            var behaviour = items.Find(b => b.name == name);
            if (behaviour == null)
            {
                items.Add(behaviour = new UIBehaviour(name));
            }

            return behaviour;
        }
    }
}

namespace Doozy.Runtime.UIManager.Components
{
    public class UIButton : MonoBehaviour
    {
        public UIBehaviours behaviours { get; } = new UIBehaviours();

        public void RemoveBehaviour(UIBehaviour.Name name) => behaviours.items.RemoveAll(b => b.name == name);

        /// <summary>The host's click.</summary>
        public void Click() => behaviours.items.Find(b => b.name == UIBehaviour.Name.PointerClick)?.Event.Invoke();
    }
}
