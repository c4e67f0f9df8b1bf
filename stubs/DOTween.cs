// Stand-in for DOTween (outside code): a small working replacement. A tween moves its value to the
// end over its duration on the player loop's clock, then calls its completion callback; a sequence
// plays its parts one after another.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal float duration;
        private float _elapsed;
        private bool _completed;

        /// <summary>Moves the tween to the given time since its start; true once it has completed.</summary>
        internal bool Goto(float elapsed)
        {
            if (!_completed)
            {
                _elapsed = Math.Min(elapsed, duration);
                Apply(_elapsed);
                _completed = _elapsed >= duration;
                if (_completed)
                {
                    onComplete?.Invoke();
                }
            }

            return _completed;
        }

        internal bool Update(float deltaTime) => Goto(_elapsed + deltaTime);

        protected abstract void Apply(float elapsed);
    }

    public class Tweener : Tween
    {
        private readonly Func<Action<float>> _begin;
        private Action<float> _set;

        /// <summary>begin reads the start value when the tween starts and gives the setter for a progress of 0 to 1.</summary>
        internal Tweener(float duration, Func<Action<float>> begin)
        {
            this.duration = duration;
            _begin = begin;
            DOTween.Play(this);
        }

        protected override void Apply(float elapsed) => (_set ??= _begin())(duration > 0 ? elapsed / duration : 1);
    }

    public class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> _parts = new List<(float, Tween)>();

        public Sequence Append(Tween tween)
        {
            DOTween.Playing.Remove(tween);
            _parts.Add((duration, tween));
            duration += tween.duration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        protected override void Apply(float elapsed)
        {
            foreach (var (start, tween) in _parts.Where(p => elapsed >= p.start))
            {
                tween.Goto(elapsed - start);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Playing = new List<Tween>();
        private static GameObject _runner;

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            Play(sequence);
            return sequence;
        }

        internal static void Play(Tween tween)
        {
            _runner ??= new GameObject("[DOTween]", typeof(Runner));
            Playing.Add(tween);
        }

        /// <summary>
        /// Plays the tweens on the player loop, as DOTween's own component does in Unity. A tween that
        /// fails, as one whose target is destroyed, is killed and the others play on.
        /// </summary>
        private class Runner : MonoBehaviour
        {
            private void Update()
            {
                foreach (var tween in Playing.ToList().Where(Ends))
                {
                    Playing.Remove(tween);
                }
            }

            private static bool Ends(Tween tween)
            {
                try
                {
                    return tween.Update(Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogFormat("DOTween: a tween failed and is killed: {0}", e.Message);
                    return true;
                }
            }
        }
    }

    public static class TweenExtensions
    {
        private static readonly System.Random Random = new System.Random();

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            new Tweener(duration, () =>
            {
                var from = target.localScale;
                return t => target.localScale = Vector3.LerpUnclamped(from, Vector3.one * endValue, t);
            });

        /// <summary>Shakes the position by up to strength, less as it goes, and ends where it began.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength) =>
            new Tweener(duration, () =>
            {
                var from = target.position;
                return t => target.position = from + new Vector3(Next(), Next(), 0) * (strength * (1 - t));
            });

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            new Tweener(duration, () =>
            {
                var from = target.alpha;
                return t => target.alpha = from + (endValue - from) * t;
            });

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        private static float Next() => (float)(Random.NextDouble() * 2 - 1);
    }
}
