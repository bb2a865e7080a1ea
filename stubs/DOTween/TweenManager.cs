// Stand-in for DOTween (not here): the running-tween list, stepped once per engine frame
// through UnityEngine.Engine.OnUpdate.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        private static readonly List<Tween> _tweens = new List<Tween>();
        private static float _lastTime = float.MinValue;

        public static void Add(Tween t)
        {
            DropAfterReset();
            _tweens.Add(t);
            Engine.OnUpdate -= Update;
            Engine.OnUpdate += Update;
        }

        public static void Remove(Tween t)
        {
            _tweens.Remove(t);
        }

        public static void Kill(Tween t, bool complete = false)
        {
            _tweens.Remove(t);
            t.KillNow(complete);
        }

        /// <summary>Kills the running tweens whose target is the given object; returns how many.</summary>
        public static int KillBy(object targetOrId, bool complete)
        {
            int n = 0;
            foreach (var t in _tweens.ToArray())
            {
                if (!t.active) continue;
                if (ReferenceEquals(t.target, targetOrId))
                {
                    Kill(t, complete);
                    n++;
                }
            }
            return n;
        }

        public static int KillAll(bool complete)
        {
            int n = 0;
            foreach (var t in _tweens.ToArray())
            {
                Kill(t, complete);
                n++;
            }
            return n;
        }

        /// <summary>The engine clock only goes back after Engine.Reset: the old world's tweens are dropped.</summary>
        private static void DropAfterReset()
        {
            if (Time.unscaledTime < _lastTime) _tweens.Clear();
            _lastTime = Time.unscaledTime;
        }

        private static void Update()
        {
            DropAfterReset();

            foreach (var t in _tweens.ToArray())
            {
                if (!t.active || !t.playing) continue;
                var uo = t.target as UnityEngine.Object;
                if (!ReferenceEquals(uo, null) && uo == null)
                {
                    // The target was destroyed: the tween goes quietly (DOTween's safe mode).
                    _tweens.Remove(t);
                    t.active = false;
                    continue;
                }
                try
                {
                    t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    Kill(t);
                }
            }
        }
    }
}
