// Stand-in for Unity's trigger events (OnTriggerEnter/Exit from overlaps of the simple collider shapes; Unity is not here).
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Triggers
    {
        static HashSet<(Collider, Collider)> s_Pairs = new HashSet<(Collider, Collider)>();

        // as in Unity, a pair needs a trigger on one side and a Rigidbody on at least one side
        public static void Step()
        {
            var live = new List<Collider>();
            foreach (var o in Lifecycle.FindAll(typeof(Collider), false)) if (((Collider)o).enabled) live.Add((Collider)o);
            var now = new HashSet<(Collider, Collider)>();
            foreach (var t in live)
            {
                if (!t.isTrigger) continue;
                foreach (var c in live)
                {
                    if (c == t || c.m_GameObject == t.m_GameObject || (c.isTrigger && c.GetInstanceID() < t.GetInstanceID())) continue;
                    if (t.attachedRigidbody == null && c.attachedRigidbody == null) continue;
                    if (Overlap(t, c)) now.Add((t, c));
                }
            }
            foreach (var p in now)
                if (!s_Pairs.Contains(p)) { Send(p.Item1, p.Item2, true); Send(p.Item2, p.Item1, true); }
            foreach (var p in s_Pairs)
                if (!now.Contains(p) && !Object.IsNull(p.Item1) && !Object.IsNull(p.Item2)) { Send(p.Item1, p.Item2, false); Send(p.Item2, p.Item1, false); }
            s_Pairs = now;
        }

        static void Send(Collider to, Collider other, bool enter)
        {
            if (Object.IsNull(to) || Object.IsNull(other)) return;
            // Only the collider's own GameObject is told; Unity also tells the attached
            // Rigidbody's GameObject.
            foreach (var c in to.m_GameObject.m_Components.ToArray())
                if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
                {
                    var set = Messages.For(mb.GetType());
                    Messages.Call(mb, enter ? set.OnTriggerEnter : set.OnTriggerExit, new object[] { other });
                }
        }

        static bool Overlap(Collider a, Collider b)
        {
            a.Sphere(out var ac, out var ar);
            b.Sphere(out var bc, out var br);
            // Colliders are compared as the spheres Sphere gives, so other shapes meet at other
            // distances than in Unity.
            return (ac - bc).sqrMagnitude <= (ar + br) * (ar + br);
        }

        public static void Clear() => s_Pairs.Clear();
    }
}
