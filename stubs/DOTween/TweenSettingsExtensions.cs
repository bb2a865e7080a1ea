// Stand-in for DOTween (not here): the chained settings and controls (SetEase, SetLoops, SetDelay,
// SetUpdate, SetRelative, From, OnComplete..., Play, Pause, Kill, Duration).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            t.ease = ease;
            t.overshootOrAmplitude = overshoot;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            t.ease = ease;
            t.overshootOrAmplitude = amplitude;
            t.period = period;
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (!t.started) t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (!t.started)
            {
                t.loops = loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        /// <summary>Works until the tween has started.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (!t.started) t.delay = delay;
            return t;
        }

        /// <summary>true: runs on unscaled time (ignores Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        /// <summary>The end value counts from the start value (end = start + given).</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (!t.started) t.isRelative = isRelative;
            return t;
        }

        /// <summary>Path tweens: the target faces the way it moves.</summary>
        public static T SetLookAt<T>(this T t, float lookAhead) where T : Tween
        {
            var path = t as PathTween;
            var tr = t.target as Transform;
            if (path == null || tr == null) return t;
            float ahead = Math.Max(lookAhead, 0.0001f);
            path.afterApply = e =>
            {
                Vector3 here = path.Evaluate(e);
                Vector3 next = path.Evaluate(e + ahead > 1f ? 1f : e + ahead);
                Vector3 dir = next - here;
                if (e + ahead > 1f) dir = here - path.Evaluate(e - ahead);
                if (dir.sqrMagnitude > 1e-10f) tr.rotation = Quaternion.LookRotation(dir);
            };
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        /// <summary>The target jumps to the given value now and tweens back to its current value.</summary>
        public static Tweener From(this Tweener t)
        {
            return From(t, false);
        }

        public static Tweener From(this Tweener t, bool isRelative)
        {
            if (t.started || t.isFrom) return t;
            t.isFrom = true;
            if (isRelative) t.isRelative = true;
            t.MakeFrom();
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.playing) t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        public static void Restart(this Tween t)
        {
            if (!t.active) return;
            t.position = 0f;
            t.delayElapsed = 0f;
            t.isComplete = false;
            if (t.started) t.ApplyAt(0f);
            t.playing = true;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.inSequence) return; // a nested tween is controlled by its sequence
            TweenManager.Kill(t, complete);
        }

        public static void Complete(this Tween t)
        {
            TweenManager.Kill(t, true);
        }

        /// <summary>Length in seconds: one loop, or all loops (Infinity for endless ones). The delay is not counted.</summary>
        public static float Duration(this Tween t, bool includeLoops = true)
        {
            return includeLoops ? t.FullDuration : t.duration;
        }
    }
}
