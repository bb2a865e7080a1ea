// Stand-in for DOTween (not here): the shortcut extension methods the game calls (DOMove*, DOScale*,
// DORotate, DOLocalRotate, DOShakePosition, DOPath, DOAnchorPosY, DOSizeDelta, DOFade, DOFillAmount,
// DOFloat, DOKill). The tween's target is the object the shortcut was called on.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static readonly Func<float, float, float, float> LerpF = (a, b, t) => a + (b - a) * t;
        private static readonly Func<float, float, float> AddF = (a, b) => a + b;
        private static readonly Func<float, float, float> SubF = (a, b) => a - b;
        private static readonly Func<Vector3, Vector3, float, Vector3> LerpV3 = (a, b, t) => a + (b - a) * t;
        private static readonly Func<Vector3, Vector3, Vector3> AddV3 = (a, b) => a + b;
        private static readonly Func<Vector3, Vector3, Vector3> SubV3 = (a, b) => a - b;
        private static readonly Func<Vector2, Vector2, float, Vector2> LerpV2 = (a, b, t) => a + (b - a) * t;
        private static readonly Func<Vector2, Vector2, Vector2> AddV2 = (a, b) => a + b;
        private static readonly Func<Vector2, Vector2, Vector2> SubV2 = (a, b) => a - b;

        internal static T Start<T>(T tween, object target) where T : Tween
        {
            tween.target = target;
            TweenManager.Add(tween);
            return tween;
        }

        private static TweenerCore<float> Float(object target, Func<float> getter, Action<float> setter, float end, float duration, bool snapping = false)
        {
            Action<float> set = snapping ? (v => setter((float)Math.Round(v))) : setter;
            return Start(new TweenerCore<float>(getter, set, end, duration, LerpF, AddF, SubF), target);
        }

        private static TweenerCore<Vector3> Vec3(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, bool snapping = false)
        {
            Action<Vector3> set = snapping ? (v => setter(new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)))) : setter;
            return Start(new TweenerCore<Vector3>(getter, set, end, duration, LerpV3, AddV3, SubV3), target);
        }

        private static TweenerCore<Vector2> Vec2(object target, Func<Vector2> getter, Action<Vector2> setter, Vector2 end, float duration, bool snapping = false)
        {
            Action<Vector2> set = snapping ? (v => setter(new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)))) : setter;
            return Start(new TweenerCore<Vector2>(getter, set, end, duration, LerpV2, AddV2, SubV2), target);
        }

        // ---- Transform ----

        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vec3(target, () => target.position, v => target.position = v, endValue, duration, snapping);
        }

        public static TweenerCore<float> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.position.x, v => { var p = target.position; p.x = v; target.position = p; }, endValue, duration, snapping);
        }

        public static TweenerCore<float> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.position.y, v => { var p = target.position; p.y = v; target.position = p; }, endValue, duration, snapping);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vec3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<float> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localScale.x, v => { var s = target.localScale; s.x = v; target.localScale = s; }, endValue, duration);
        }

        public static TweenerCore<float> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localScale.y, v => { var s = target.localScale; s.y = v; target.localScale = s; }, endValue, duration);
        }

        /// <summary>World rotation to the given euler angles (Fast: the short way round each axis).</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Start(new RotateTween(() => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, mode), target);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Start(new RotateTween(() => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue, duration, mode), target);
        }

        /// <summary>
        /// Shakes the position around where it was at the start: vibrato random offsets per second
        /// within strength, fading out (fadeOut) toward the end, where the position is restored.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // randomness is ignored here, while DOTween uses it to vary the direction of each
            // shake.
            Action<Vector3> set = snapping
                ? (v => target.position = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)))
                : (Action<Vector3>)(v => target.position = v);
            return Start(new ShakeTween(() => target.position, set, duration, strength, vibrato, fadeOut), target);
        }

        /// <summary>Moves along the waypoints (from the current position) over duration.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // pathMode, resolution and gizmoColor are ignored here; in DOTween they drive
            // orientation, the precision of curved paths and the colour of the editor gizmo.
            return Start(new PathTween(() => target.position, v => target.position = v, path, duration, pathType), target);
        }

        // ---- RectTransform ----

        public static TweenerCore<float> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.anchoredPosition.y, v => { var p = target.anchoredPosition; p.y = v; target.anchoredPosition = p; }, endValue, duration, snapping);
        }

        public static TweenerCore<Vector2> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Vec2(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, snapping);
        }

        // ---- UI ----

        public static TweenerCore<float> DOFade(this Image target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration);
        }

        public static TweenerCore<float> DOFade(this Text target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration);
        }

        public static TweenerCore<float> DOFillAmount(this Image target, float endValue, float duration)
        {
            if (endValue > 1) endValue = 1; else if (endValue < 0) endValue = 0;
            return Float(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
        }

        // ---- Material ----

        public static TweenerCore<float> DOFloat(this Material target, float endValue, string property, float duration)
        {
            // There is no HasProperty check, so a missing property still gives a tween, where
            // DOTween logs it and returns null.
            return Float(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);
        }

        // ---- Kill ----

        /// <summary>Kills the running tweens whose target is this object; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.KillBy(target, complete);
        }

        public static int DOKill(this Material target, bool complete = false)
        {
            return TweenManager.KillBy(target, complete);
        }
    }

    internal sealed class RotateTween : TweenerCore<Vector3>
    {
        private readonly RotateMode _mode;

        public RotateTween(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, RotateMode mode)
            : base(getter, setter, end, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b)
        {
            _mode = mode;
        }

        internal override void Startup()
        {
            bool wasFrom = fromDone;
            base.Startup();
            if (wasFrom || _mode != RotateMode.Fast) return;
            endValue = startValue + new Vector3(Wrap(endValue.x - startValue.x), Wrap(endValue.y - startValue.y), Wrap(endValue.z - startValue.z));
            changeValue = endValue - startValue;
        }

        private static float Wrap(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            else if (d < -180f) d += 360f;
            return d;
        }
    }

    internal sealed class ShakeTween : TweenerCore<Vector3>
    {
        private Vector3[] _offsets;

        public ShakeTween(Func<Vector3> getter, Action<Vector3> setter, float duration, Vector3 strength, int vibrato, bool fadeOut)
            : base(getter, setter, Vector3.zero, duration, null, null, null)
        {
            ease = Ease.Linear;
            int count = Math.Max(1, (int)(vibrato * Math.Max(duration, 0.01f)));
            _offsets = new Vector3[count];
            for (int i = 0; i < count; i++)
                _offsets[i] = new Vector3(UnityEngine.Random.Range(-strength.x, strength.x),
                    UnityEngine.Random.Range(-strength.y, strength.y), UnityEngine.Random.Range(-strength.z, strength.z));
            var offsets = _offsets;
            lerpOverride = (start, end, e) =>
            {
                if (e >= 1f || e <= 0f) return start;
                // Each offset holds for 1/count of the progress and then jumps to the next, with
                // no blend between them, unlike DOTween's shake, which moves smoothly between its
                // points; for example, vibrato 10 over 0.5 s gives (int)(10 * 0.5) = 5 offsets,
                // each held for 0.1 s.
                int idx = Math.Min(offsets.Length - 1, (int)(e * offsets.Length));
                return start + offsets[idx] * (fadeOut ? 1f - e : 1f);
            };
        }

        internal override void Startup()
        {
            startValue = getter();
            endValue = startValue;
            changeValue = Vector3.zero;
        }
    }

    /// <summary>A move through waypoints, starting from the target's position at the start.</summary>
    internal sealed class PathTween : TweenerCore<Vector3>
    {
        private readonly Vector3[] _waypoints;
        private readonly PathType _type;
        private Vector3[] _points;
        private float[] _cumulative;

        public PathTween(Func<Vector3> getter, Action<Vector3> setter, Vector3[] waypoints, float duration, PathType type)
            : base(getter, setter, waypoints[waypoints.Length - 1], duration, null, (a, b) => a + b, (a, b) => a - b)
        {
            _waypoints = (Vector3[])waypoints.Clone();
            _type = type;
            lerpOverride = (start, end, e) => Evaluate(e) + (start - _points[0]);
        }

        internal override void Startup()
        {
            base.Startup();
            _points = new Vector3[_waypoints.Length + 1];
            _points[0] = startValue;
            Array.Copy(_waypoints, 0, _points, 1, _waypoints.Length);
            _cumulative = new float[_points.Length];
            for (int i = 1; i < _points.Length; i++)
                _cumulative[i] = _cumulative[i - 1] + (_points[i] - _points[i - 1]).magnitude;
        }

        /// <summary>The point at progress e (0..1), by distance along the waypoints.</summary>
        internal Vector3 Evaluate(float e)
        {
            if (_points == null) return getter();
            int n = _points.Length;
            float total = _cumulative[n - 1];
            if (n == 1 || total <= 0f) return _points[n - 1];
            if (e < 0f) e = 0f;
            if (e > 1f) e = 1f;
            // Progress is spread by straight-line distance between points: start (0,0,0) and
            // waypoints (3,0,0) and (3,4,0) give cumulative 0, 3, 7, so e = 0.5 lands 0.5 into the
            // 4-long second leg. On a CatmullRom bend the speed therefore varies, whereas DOTween
            // measures the curve itself to keep the speed even.
            float d = e * total;
            int seg = 1;
            while (seg < n - 1 && _cumulative[seg] < d) seg++;
            float len = _cumulative[seg] - _cumulative[seg - 1];
            float u = len > 0f ? (d - _cumulative[seg - 1]) / len : 1f;
            Vector3 p1 = _points[seg - 1], p2 = _points[seg];
            if (_type == PathType.Linear) return p1 + (p2 - p1) * u;
            Vector3 p0 = seg >= 2 ? _points[seg - 2] : p1 - (p2 - p1);
            Vector3 p3 = seg + 1 < n ? _points[seg + 1] : p2 + (p2 - p1);
            float u2 = u * u, u3 = u2 * u;
            return ((p1 * 2f) + (p2 - p0) * u + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * u2 + (p1 * 3f - p0 - p2 * 3f + p3) * u3) * 0.5f;
        }
    }
}
