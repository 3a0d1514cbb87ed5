// Stand-in for the DOTween tween library (DG.Tweening): tweens, sequences and their frame-loop updater.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This stub has only these seven eases, far fewer than DOTween's Ease set. Eval falls back to
    /// the OutQuad curve for any value it does not list.
    /// </summary>
    public enum Ease { Linear, OutQuad, InOutSine, InBack, OutBack, InBounce, OutBounce }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360 }
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, speedBased, started, done, killed, inSequence;
        internal TweenCallback onComplete;

        // Moves the tween to `time` seconds after its creation; true when it is over (completed or killed).
        internal abstract bool Goto(float time);

        internal bool Dead()
        {
            if (!killed && target is UnityEngine.Object o && o == null) killed = true;
            return killed || done;
        }

        internal void Complete()
        {
            done = true;
            if (onComplete == null) return;
            try { onComplete(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public sealed class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;
        internal Func<float> distance;

        internal override bool Goto(float time)
        {
            if (Dead()) return true;
            elapsed = time;
            if (time < delay) return false;
            if (!started)
            {
                started = true;
                begin();
                if (speedBased) duration = duration > 0 ? distance() / duration : float.PositiveInfinity;
            }
            float t = time - delay;
            int n = loops < 0 && duration > 0 ? int.MaxValue : Math.Max(loops, 1);
            int loop = duration > 0 ? (int)Math.Min(t / duration, n) : n;
            if (loop >= n) { Apply(n - 1, 1f); Complete(); return true; }
            Apply(loop, (t - loop * duration) / duration);
            return false;
        }

        void Apply(int loop, float local)
        {
            float e = loopType == LoopType.Yoyo && loop % 2 == 1 ? Eval(ease, 1f - local) : Eval(ease, local);
            apply(loopType == LoopType.Incremental ? e + loop : e);
        }

        static float Eval(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                default: return -t * (t - 2f);
            }
        }

        static float Bounce(float t)
        {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        public Sequence Append(Tween t)
        {
            t.inSequence = true;
            items.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.delay + t.duration * Math.Max(t.loops, 1);
            return this;
        }

        internal override bool Goto(float time)
        {
            if (Dead()) return true;
            elapsed = time;
            bool all = true;
            foreach (var it in items)
                if (time < it.Key || !it.Value.Goto(time - it.Key)) all = false;
            if (all) Complete();
            return all;
        }

        internal void Kill(object target)
        {
            foreach (var it in items)
                if (Equals(it.Value.target, target)) it.Value.killed = true;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static DOTweenComponent updater;

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static void Kill(object target)
        {
            foreach (var t in active)
            {
                if (Equals(t.target, target)) t.killed = true;
                if (t is Sequence s) s.Kill(target);
            }
        }

        internal static Tweener To(object target, float duration, Action begin, Action<float> apply, Func<float> distance = null)
        {
            var t = Add(new Tweener { target = target, duration = duration, begin = begin, apply = apply, distance = distance });
            if (duration <= 0) t.Goto(0f);
            return t;
        }

        static T Add<T>(T t) where T : Tween
        {
            if (updater == null)
            {
                active.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenComponent>();
            }
            active.Add(t);
            return t;
        }

        internal static void Tick()
        {
            foreach (var t in active.ToArray())
                if (t.inSequence || t.Goto(t.elapsed + (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime))) active.Remove(t);
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Tick(); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T SetSpeedBased<T>(this T t) where T : Tween { t.speedBased = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
