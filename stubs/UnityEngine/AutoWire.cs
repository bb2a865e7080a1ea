// Stand-in for what a Unity scene file sets on serialized fields (references, empty arrays, plain classes; Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class AutoWire
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static int s_Depth;
        static readonly HashSet<Type> s_Creating = new HashSet<Type>();

        public static bool IsEngineType(Type t) => t.Assembly == typeof(Object).Assembly;

        public static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (f.IsPublic) return true;
            return f.IsDefined(typeof(SerializeField), false);
        }

        // one level of the game type chain; engine types wire their own fields
        public static IEnumerable<FieldInfo> GameFields(Type t)
        {
            for (; t != null && !IsEngineType(t); t = t.BaseType)
                foreach (var f in t.GetFields(Flags))
                    if (IsSerializedField(f)) yield return f;
        }

        // AddComponent while building: what can be set right away; game-type references wait for Finish
        public static void OnAdded(Component c)
        {
            Wire(c, false);
            Lifecycle.CurrentCtx?.PendingWire.Add(c);
        }

        public static void Finish(BuildCtx ctx)
        {
            for (int i = 0; i < ctx.PendingWire.Count; i++)
                if (!ctx.PendingWire[i].m_Destroyed) Wire(ctx.PendingWire[i], true);
        }

        public static void Wire(Component c, bool createGameTypes)
        {
            if (Object.IsNull(c) || IsEngineType(c.GetType())) return;
            foreach (var f in GameFields(c.GetType()))
            {
                object cur;
                try { cur = f.GetValue(c); } catch (Exception) { continue; }
                if (cur != null) continue;
                object v = null;
                try { v = MakeValue(c, f, createGameTypes); }
                catch (Exception e) { Debug.LogWarning("Auto-wire " + c.GetType().Name + "." + f.Name + ": " + e.GetType().Name + ": " + e.Message); }
                if (v != null) f.SetValue(c, v);
            }
        }

        /// <summary>
        /// Unity leaves an unassigned object reference null, but here it gets filled: a GameObject
        /// or engine component field gets a new child object named after the field, a game
        /// component field gets a live instance or, when createGameTypes is set, a new one on a
        /// child, and another engine asset type gets a placeholder; fields marked HideInInspector
        /// stay null, and child creation stops six levels deep.
        /// </summary>
        static object MakeValue(Component owner, FieldInfo f, bool createGameTypes)
        {
            var ft = f.FieldType;
            bool hidden = f.IsDefined(typeof(HideInInspector), false);
            if (ft == typeof(GameObject))
                return hidden || s_Depth >= 6 ? null : NewChild(owner, f.Name, false).gameObject;
            if (typeof(Component).IsAssignableFrom(ft))
            {
                if (hidden || ft.IsAbstract || ft.IsInterface) return null;
                if (IsEngineType(ft))
                {
                    if (s_Depth >= 6) return null;
                    s_Depth++;
                    try
                    {
                        var child = NewChild(owner, f.Name, ft == typeof(RectTransform));
                        if (ft == typeof(Transform)) return child.transform;
                        return Lifecycle.AddComponent(child.gameObject, ft);
                    }
                    finally { s_Depth--; }
                }
                var live = FindLive(ft, owner);
                if (live != null || !createGameTypes || s_Depth >= 6 || s_Creating.Contains(ft)) return live;
                s_Creating.Add(ft);
                s_Depth++;
                try
                {
                    var comp = Lifecycle.AddComponent(NewChild(owner, f.Name, false).gameObject, ft);
                    f.SetValue(owner, comp);
                    Wire(comp, true);
                    return comp;
                }
                finally { s_Creating.Remove(ft); s_Depth--; }
            }
            if (ft.IsArray) return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            if (typeof(Object).IsAssignableFrom(ft))
                return !hidden && IsEngineType(ft) && !ft.IsAbstract && !typeof(ScriptableObject).IsAssignableFrom(ft) ? Resources.Placeholder(ft, f.Name) : null;
            if (ft.IsClass && ft != typeof(string) && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(IEnumerable).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft))
                return Lifecycle.Create(ft);
            return null;
        }

        static Transform NewChild(Component owner, string name, bool rect)
        {
            var go = new GameObject(name, rect || owner.transform is RectTransform);
            go.m_Transform.SetParent(owner.transform, false);
            return go.m_Transform;
        }

        // prefer an instance in the same scene/prefab being built, then any loaded scene
        static Component FindLive(Type t, Component exclude)
        {
            var home = exclude.m_GameObject;
            Component other = null;
            foreach (var go in Lifecycle.s_Objects.ToArray())
            {
                if (go.m_Destroyed) continue;
                bool same = go.m_Scene != null ? go.m_Scene == home.m_Scene : go.m_AssetCtx != null && go.m_AssetCtx == home.m_AssetCtx;
                if (!same && go.m_Scene == null) continue;
                foreach (var c in go.m_Components)
                {
                    if (c == exclude || c.m_Destroyed || !t.IsInstanceOfType(c)) continue;
                    if (same) return c;
                    if (other == null) other = c;
                }
            }
            return other;
        }
    }
}
