// Plain stand-in for DOTween (DG.Tweening), written for this project: only the members that src/
// calls. Tweens advance with the engine's frames by Time.deltaTime and end on their end value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InCirc
    }

    public class Tween
    {
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal bool relative;
        internal bool started;
        internal bool complete;
        internal Ease ease;
        internal TweenCallback onComplete;

        internal Tween(float duration)
        {
            this.duration = duration;
            DOTween.playing.Add(this);
        }

        /// <summary>Advances by dt; true once the tween has ended and its OnComplete has run.</summary>
        internal virtual bool Advance(float dt)
        {
            if (delay > 0)
            {
                delay -= dt;
                return false;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += dt;
            float k = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
            if (!Apply(ease == Ease.InCirc ? 1 - MathF.Sqrt(1 - k * k) : k))
            {
                complete = true;
                return true;
            }
            if (k >= 1)
            {
                Complete();
            }
            return complete;
        }

        internal void Complete()
        {
            complete = true;
            if (onComplete != null)
            {
                Engine.Run(() => onComplete());
            }
        }

        internal virtual void Begin()
        {
        }

        /// <summary>False when the target is gone: the tween is killed without its OnComplete.</summary>
        internal virtual bool Apply(float k)
        {
            return true;
        }
    }

    public class Tweener : Tween
    {
        private readonly Transform target;
        private readonly Action<Tweener> begin;
        private readonly Action<float> apply;

        internal Tweener(Transform target, float duration, Action<Tweener> begin, Action<float> apply) : base(duration)
        {
            this.target = target;
            this.begin = begin;
            this.apply = apply;
        }

        internal override void Begin()
        {
            if (Engine.Alive(target))
            {
                begin(this);
            }
        }

        internal override bool Apply(float k)
        {
            if (!Engine.Alive(target))
            {
                return false;
            }
            apply(k);
            return true;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private int current;

        internal Sequence() : base(0)
        {
        }

        public Sequence Append(Tween tween)
        {
            DOTween.playing.Remove(tween);
            tweens.Add(tween);
            return this;
        }

        // An empty sequence ends on its first frame; otherwise each appended tween plays in turn.
        internal override bool Advance(float dt)
        {
            if (current < tweens.Count && tweens[current].Advance(dt))
            {
                current++;
            }
            if (current < tweens.Count)
            {
                return false;
            }
            Complete();
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> playing = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Step(float dt)
        {
            foreach (Tween tween in playing.ToArray())
            {
                if (playing.Contains(tween) && tween.Advance(dt))
                {
                    playing.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here; in DOTween, true rounds the moved values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = default;
            Vector3 to = endValue;
            return new Tweener(target, duration, t =>
            {
                from = target.position;
                to = t.relative ? from + endValue : endValue;
            }, k => target.position = k >= 1 ? to : from + (to - from) * k);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = default;
            Vector3 to = new Vector3(endValue, endValue, endValue);
            return new Tweener(target, duration, t => from = target.localScale, k => target.localScale = k >= 1 ? to : from + (to - from) * k);
        }

        /// <summary>
        /// vibrato and elasticity are ignored here: the target makes one sine arc toward punch and
        /// back, while DOTween's punch vibrates back and forth as those two settings direct.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
        {
            Vector3 from = default;
            return new Tweener(target, duration, t => from = target.position, k => target.position = k >= 1 ? from : from + punch * MathF.Sin(k * MathF.PI));
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false)
        {
            Vector3 from = default;
            // randomness is ignored: the shake runs only along x and follows the same path each
            // time, while DOTween shakes in random directions.
            return new Tweener(target, duration, t => from = target.position, k => target.position = k >= 1 ? from : from + new Vector3(strength * (1 - k) * MathF.Sin(k * vibrato), 0, 0));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T tween) where T : Tween
        {
            tween.relative = true;
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.delay = delay;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
