// Stand-in for DOTween (not here): the ease curves, on normalized time 0..1.
using System;

namespace DG.Tweening
{
    internal static class EaseManager
    {
        private const float PiOver2 = (float)(Math.PI / 2);
        private const float TwoPi = (float)(Math.PI * 2);

        /// <summary>
        /// Unlike DOTween's Evaluate, which takes elapsed time, duration and a custom ease
        /// function, this one needs t already divided by the duration.
        /// </summary>
        public static float Evaluate(Ease ease, float t, float overshootOrAmplitude, float period)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * PiOver2);
                case Ease.OutSine: return (float)Math.Sin(t * PiOver2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.OutElastic:
                {
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    if (period == 0f) period = 0.3f;
                    float s0;
                    if (overshootOrAmplitude < 1f)
                    {
                        overshootOrAmplitude = 1f;
                        s0 = period / 4f;
                    }
                    else
                        s0 = period / TwoPi * (float)Math.Asin(1f / overshootOrAmplitude);
                    return (float)(overshootOrAmplitude * Math.Pow(2, -10 * t) * Math.Sin((t - s0) * TwoPi / period) + 1);
                }
                case Ease.OutQuad:
                case Ease.Unset:
                default:
                    return -t * (t - 2f);
            }
        }
    }
}
