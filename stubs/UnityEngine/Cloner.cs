// Stand-in for Unity's Object.Instantiate (deep copy of a GameObject hierarchy; Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
            if (srcGo == null) return CloneAsset(original);

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            var clone = CloneGo(srcGo, map, pairs);
            clone.name = srcGo.name + "(Clone)";
            var t = clone.m_Transform;
            var st = srcGo.m_Transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
                if (worldStays && pos == null) { t.position = st.position; t.rotation = st.rotation; }
            }
            else if (pos == null)
            {
                t.m_LocalPosition = st.position;
                t.m_LocalRotation = st.rotation;
            }
            if (pos != null) { t.position = pos.Value; t.rotation = rot.Value; }
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            Lifecycle.ActivateNew(clone);
            return (Object)map[original];
        }

        static GameObject CloneGo(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(src.name, src.m_Transform is RectTransform);
            g.m_ActiveSelf = src.m_ActiveSelf;
            g.tag = src.tag;
            g.layer = src.layer;
            g.m_Transform.CopyLocalFrom(src.m_Transform);
            map[src] = g;
            map[src.m_Transform] = g.m_Transform;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Lifecycle.Create(c.GetType());
                nc.m_GameObject = g;
                if (nc is Behaviour nb) nb.m_Enabled = ((Behaviour)c).m_Enabled;
                g.m_Components.Add(nc);
                if (nc is MonoBehaviour mb) Lifecycle.s_Behaviours.Add(mb);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (var ch in src.m_Transform.m_Children)
            {
                if (ch.m_GameObject.m_Destroyed) continue;
                var cg = CloneGo(ch.m_GameObject, map, pairs);
                cg.m_Transform.m_Parent = g.m_Transform;
                g.m_Transform.m_Children.Add(cg.m_Transform);
            }
            return g;
        }

        static bool IsBookkeeping(Type t) => t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);

        // game types: serialized fields, as Unity copies them; engine stand-ins: all their state
        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (var t = src.GetType(); t != null && !IsBookkeeping(t); t = t.BaseType)
            {
                bool engine = AutoWire.IsEngineType(t);
                foreach (var f in t.GetFields(Flags))
                {
                    if (f.IsStatic || f.IsLiteral) continue;
                    if (!engine && !AutoWire.IsSerializedField(f)) continue;
                    var sv = f.GetValue(src);
                    var nv = CopyValue(sv, map, 0, engine);
                    if (nv != null || sv == null) f.SetValue(dst, nv); // a type Unity does not serialize keeps its constructed value
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth, bool engine)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v is Enum) return v;
            if (v is Object uo) return map.TryGetValue(uo, out var m) ? m : uo;
            if (v is Delegate) return engine ? v : null;
            var t = v.GetType();
            if (depth > 10) return engine ? v : null;
            if (v is Array a && t.GetArrayRank() == 1)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1, engine), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, depth + 1, engine));
                return nl;
            }
            // The copy gets a fresh event with no listeners here; Unity's Instantiate keeps the
            // persistent listeners serialized with the event.
            if (v is Events.UnityEventBase) return Activator.CreateInstance(t, true);
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
            {
                if (t.IsValueType && t.Namespace == "UnityEngine") return v;
                object n;
                try { n = Activator.CreateInstance(t, true); } catch (Exception) { n = RuntimeHelpers.GetUninitializedObject(t); }
                for (var bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(Flags))
                        if (!f.IsStatic && !f.IsLiteral && (engine || AutoWire.IsSerializedField(f)))
                            f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1, engine));
                return n;
            }
            return engine || t.IsValueType ? v : null;
        }

        /// <summary>
        /// Every instance field is copied here, delegates and non-serialized fields included, even
        /// for a game ScriptableObject; Unity's Instantiate copies only its serialized fields.
        /// </summary>
        static Object CloneAsset(Object original)
        {
            var t = original.GetType();
            var n = (Object)RuntimeHelpers.GetUninitializedObject(t);
            for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(Flags))
                    if (!f.IsStatic && !f.IsLiteral) f.SetValue(n, CopyValue(f.GetValue(original), new Dictionary<object, object>(), 0, true));
            n.FreshIdentity();
            n.name = original.name + "(Clone)";
            return n;
        }
    }
}
