// Stand-in for DOTween (not here): Tween, Tweener and Sequence. A tween runs on engine time
// (Time.deltaTime, or Time.unscaledDeltaTime after SetUpdate(true)), once per engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object target;
        public TweenCallback onComplete, onUpdate;

        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal float overshootOrAmplitude = 1.70158f;
        internal float period;
        internal bool unscaled;
        internal bool playing = true;
        internal bool active = true;
        internal bool started;
        internal bool isComplete;
        internal bool isRelative;
        internal bool inSequence;
        internal float delayElapsed;
        internal float position;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        /// <summary>Delay plus all loops, an endless tween counting once (as inside a Sequence).</summary>
        internal float SpanInSequence { get { return delay + duration * Math.Max(loops, 1); } }

        public bool IsActive() { return active; }
        /// <summary>
        /// Once a tween completes it is killed and no longer active, but this stub still returns
        /// true here. In DOTween, IsComplete on a killed tween returns false.
        /// </summary>
        public bool IsComplete() { return isComplete; }

        /// <summary>Captures the start values (called once, when the delay has passed).</summary>
        internal abstract void Startup();

        /// <summary>Sets the target for a time in 0..FullDuration (loops included).</summary>
        internal abstract void ApplyAt(float time);

        internal void EnsureStarted()
        {
            if (started) return;
            started = true;
            Startup();
        }

        /// <summary>Splits a time into the loop it falls in and the eased progress within it.</summary>
        internal float EasedAt(float time, out int loopIndex)
        {
            float t;
            if (duration <= 0f)
            {
                loopIndex = loops > 0 ? loops - 1 : 0;
                t = 1f;
            }
            else
            {
                loopIndex = (int)Math.Floor(time / duration);
                t = (time - loopIndex * duration) / duration;
                if (loops >= 0 && loopIndex >= loops)
                {
                    loopIndex = loops - 1;
                    t = 1f;
                }
                if (loopIndex < 0) { loopIndex = 0; t = 0f; }
            }
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) t = 1f - t;
            return EaseManager.Evaluate(ease, t, overshootOrAmplitude, period);
        }

        /// <summary>One frame of a top-level tween.</summary>
        internal void Advance(float dt)
        {
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
            }
            EnsureStarted();
            position += dt;
            bool done = loops >= 0 && position >= FullDuration;
            if (done) position = FullDuration;
            ApplyAt(position);
            Fire(onUpdate);
            if (done)
            {
                isComplete = true;
                Fire(onComplete);
                TweenManager.Kill(this);
            }
        }

        internal void KillNow(bool complete)
        {
            if (!active) return;
            if (complete && !isComplete)
            {
                EnsureStarted();
                position = loops < 0 ? duration : FullDuration;
                ApplyAt(position);
                isComplete = true;
                Fire(onComplete);
            }
            active = false;
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogError(e.ToString()); }
        }
    }

    public abstract class Tweener : Tween
    {
        internal bool isFrom;

        internal abstract void MakeFrom();
    }

    /// <summary>A tween of one value of type T between a start (read from the target) and an end.</summary>
    public class TweenerCore<T> : Tweener
    {
        internal readonly Func<T> getter;
        internal readonly Action<T> setter;
        internal readonly Func<T, T, float, T> lerp;
        internal readonly Func<T, T, T> add;
        internal readonly Func<T, T, T> subtract;
        internal T startValue, endValue, changeValue;
        internal bool fromDone;
        internal Action<float> afterApply;   // extra per-frame work (look-at on paths)
        internal Func<T, T, float, T> lerpOverride; // shakes and paths compute the value themselves

        internal TweenerCore(Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> subtract)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
            this.subtract = subtract;
        }

        internal override void Startup()
        {
            if (fromDone) return;
            startValue = getter();
            if (isRelative && add != null) endValue = add(startValue, endValue);
            changeValue = subtract != null ? subtract(endValue, startValue) : default(T);
        }

        /// <summary>From(): the target jumps to the given value now and tweens back to where it was.</summary>
        internal override void MakeFrom()
        {
            T current = getter();
            T from = isRelative && add != null ? add(current, endValue) : endValue;
            startValue = from;
            endValue = current;
            changeValue = subtract != null ? subtract(endValue, startValue) : default(T);
            fromDone = true;
            setter(startValue);
        }

        internal override void ApplyAt(float time)
        {
            int loopIndex;
            float e = EasedAt(time, out loopIndex);
            T start = startValue, end = endValue;
            if (loopType == LoopType.Incremental && loopIndex > 0 && add != null)
            {
                for (int i = 0; i < loopIndex; i++)
                {
                    start = add(start, changeValue);
                    end = add(end, changeValue);
                }
            }
            setter((lerpOverride ?? lerp)(start, end, e));
            if (afterApply != null) afterApply(e);
        }
    }

    /// <summary>Tweens placed on one timeline (Append/Join/Insert/intervals/callbacks).</summary>
    public sealed class Sequence : Tween
    {
        private sealed class Entry
        {
            public float start;
            public Tween tween;
        }

        private readonly List<Entry> _entries = new List<Entry>();
        private float _lastAppendStart;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal Sequence Add(float at, Tween t)
        {
            TweenManager.Remove(t);
            t.inSequence = true;
            _entries.Add(new Entry { start = at, tween = t });
            duration = Math.Max(duration, at + t.SpanInSequence);
            return this;
        }

        public Sequence Append(Tween t)
        {
            _lastAppendStart = duration;
            return Add(duration, t);
        }

        public Sequence Join(Tween t) { return Add(_lastAppendStart, t); }

        public Sequence Insert(float atPosition, Tween t) { return Add(atPosition, t); }

        public Sequence AppendInterval(float interval)
        {
            _lastAppendStart = duration;
            duration += interval;
            return this;
        }

        internal override void Startup() { }

        internal override void ApplyAt(float time)
        {
            int loopIndex;
            float local = EasedAt(time, out loopIndex) * duration;
            foreach (var e in _entries)
            {
                var t = e.tween;
                float childTime = local - e.start;
                if (childTime < 0f && !t.started) continue;
                float span = t.SpanInSequence;
                if (childTime < 0f) childTime = 0f;
                if (childTime > span) childTime = span;
                if (childTime < t.delay && !t.started) continue;
                t.EnsureStarted();
                float inner = Math.Max(0f, childTime - t.delay);
                t.ApplyAt(t.loops < 0 ? Math.Min(inner, t.duration) : inner);
                Fire(t.onUpdate);
                if (childTime >= span && !t.isComplete)
                {
                    t.isComplete = true;
                    Fire(t.onComplete);
                }
            }
        }
    }
}
