// Stand-in for Unity's MonoBehaviour.Invoke/InvokeRepeating timers (scaled time; Unity is not here).
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Invoker
    {
        sealed class Entry { public MonoBehaviour Owner; public string Method; public double Due; public float Rate; public bool Dead; }
        static readonly List<Entry> s_Entries = new List<Entry>();

        public static void Add(MonoBehaviour mb, string method, float time, float rate)
            => s_Entries.Add(new Entry { Owner = mb, Method = method, Due = Time.s_Time + time, Rate = rate });

        public static void Cancel(MonoBehaviour mb, string method)
        {
            foreach (var e in s_Entries) if (ReferenceEquals(e.Owner, mb) && (method == null || e.Method == method)) e.Dead = true;
            s_Entries.RemoveAll(e => e.Dead);
        }

        public static bool IsInvoking(MonoBehaviour mb, string method)
        {
            foreach (var e in s_Entries) if (!e.Dead && ReferenceEquals(e.Owner, mb) && (method == null || e.Method == method)) return true;
            return false;
        }

        public static void RunPass()
        {
            foreach (var e in s_Entries.ToArray())
            {
                if (e.Dead) continue;
                if (Object.IsNull(e.Owner)) { e.Dead = true; continue; }
                if (Time.s_Time + 1e-6 < e.Due) continue;
                if (e.Rate > 0f) e.Due += e.Rate; else e.Dead = true;
                // Unity skips the call (but keeps the timer) while the object is inactive
                if (!e.Owner.m_GameObject.activeInHierarchy) continue;
                var m = Messages.FindMethod(e.Owner.GetType(), e.Method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                else Messages.Call(e.Owner, m);
            }
            s_Entries.RemoveAll(e => e.Dead);
        }

        public static void Clear() => s_Entries.Clear();
    }
}
