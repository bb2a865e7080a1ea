// Stand-in for Unity's object registry and message lifecycle (Awake/OnEnable/OnDisable/OnDestroy; Unity is not here).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class BuildCtx
    {
        public SceneData Scene;   // null: a prefab asset is being built
        public readonly List<Component> PendingWire = new List<Component>();
        public readonly List<GameObject> Created = new List<GameObject>();
    }

    internal static class Lifecycle
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();         // creation order
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<BuildCtx> s_Ctx = new List<BuildCtx>();
        static readonly List<KeyValuePair<Object, double>> s_PendingDestroy = new List<KeyValuePair<Object, double>>();
        static bool s_Dirty;

        public static BuildCtx CurrentCtx => s_Ctx.Count > 0 ? s_Ctx[s_Ctx.Count - 1] : null;

        public static void RegisterGameObject(GameObject go)
        {
            var ctx = CurrentCtx;
            ctx?.Created.Add(go);
            if (ctx == null) go.m_Scene = SceneManager.ActiveOrDefault();
            else if (ctx.Scene == null) go.m_AssetCtx = ctx;
            else go.m_Scene = ctx.Scene;
            s_Objects.Add(go);
        }

        // messages wait while the object's scene is being built; prefab assets never get them
        public static bool Deferred(GameObject go) => go.m_Scene == null || go.m_Scene.building;

        public static object Create(Type t)
        {
            object o;
            try { o = Activator.CreateInstance(t, true); }
            catch (Exception)
            {
                o = RuntimeHelpers.GetUninitializedObject(t);
                if (o is Object uo) uo.FreshIdentity();
                if (o is Behaviour b) b.m_Enabled = true;
            }
            return o;
        }

        public static Component AddComponent(GameObject go, Type t)
        {
            if (Object.IsNull(go)) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (t == null || !typeof(Component).IsAssignableFrom(t)) { Debug.LogError("AddComponent asking for invalid type"); return null; }
            if (t.IsAbstract || t.IsInterface) { Debug.LogError("Cannot add component of type '" + t.Name + "' because it is abstract."); return null; }
            if (typeof(Transform).IsAssignableFrom(t))
            {
                if (t == typeof(RectTransform) && !(go.m_Transform is RectTransform)) return SwapToRect(go);
                return t.IsInstanceOfType(go.m_Transform) ? go.m_Transform : null;
            }
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (rt != null && !rt.IsAbstract && go.GetComponent(rt) == null) AddComponent(go, rt);
            var c = (Component)Create(t);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null) s_Behaviours.Add(mb);
            if (s_Ctx.Count > 0) AutoWire.OnAdded(c);
            if (mb != null && !Deferred(go) && go.activeInHierarchy) Activate(mb);
            return c;
        }

        static RectTransform SwapToRect(GameObject go)
        {
            var old = go.m_Transform;
            var rt = new RectTransform { m_GameObject = go };
            rt.CopyLocalFrom(old);
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            foreach (var ch in old.m_Children) { ch.m_Parent = rt; rt.m_Children.Add(ch); }
            old.m_Children.Clear();
            go.m_Components[go.m_Components.IndexOf(old)] = rt;
            go.m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        public static void Activate(MonoBehaviour mb)
        {
            if (mb.m_Destroyed) return;
            var set = Messages.For(mb.GetType());
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, set.Awake);
            }
            if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            if (mb.m_Enabled && !mb.m_Live)
            {
                mb.m_Live = true;
                Messages.Call(mb, set.OnEnable);
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.m_Live) return;
            mb.m_Live = false;
            Messages.Call(mb, Messages.For(mb.GetType()).OnDisable);
        }

        public static void EnabledChanged(MonoBehaviour mb)
        {
            var go = mb.m_GameObject;
            if (mb.m_Destroyed || go == null || Deferred(go) || !go.activeInHierarchy) return;
            if (mb.m_Enabled) Activate(mb); else Deactivate(mb);
        }

        // go's activeInHierarchy flipped: walk it and every descendant whose own activeSelf is on
        public static void HierarchyActiveChanged(GameObject go, bool now)
        {
            if (Deferred(go)) return;
            var list = new List<GameObject>();
            CollectActiveSelf(go, list);
            foreach (var g in list)
                foreach (var c in g.m_Components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                    if (now) { if (g.activeInHierarchy) Activate(mb); }
                    else { Deactivate(mb); Coroutine.StopAll(mb); }
                }
        }
        static void CollectActiveSelf(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var ch in go.m_Transform.m_Children) if (ch.m_GameObject.m_ActiveSelf) CollectActiveSelf(ch.m_GameObject, into);
        }
        internal static void CollectAll(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var ch in go.m_Transform.m_Children) CollectAll(ch.m_GameObject, into);
        }

        // the scene (or prefab) that is being built: deferred Awake/OnEnable in creation order
        public static void RunBuilder(BuildCtx ctx, Action body)
        {
            s_Ctx.Add(ctx);
            if (ctx.Scene != null) ctx.Scene.building = true;
            try
            {
                try { body(); }
                catch (Exception e) { Debug.LogException(e); }
                AutoWire.Finish(ctx);
            }
            finally
            {
                s_Ctx.Remove(ctx);
                if (ctx.Scene != null) ctx.Scene.building = false;
            }
            if (ctx.Scene != null)
                foreach (var go in ctx.Created)
                    if (!go.m_Destroyed && !Deferred(go) && go.activeInHierarchy)
                        foreach (var c in go.m_Components.ToArray())
                            if (c is MonoBehaviour mb && go.activeInHierarchy) Activate(mb);
        }

        public static void ActivateNew(GameObject root)
        {
            if (Deferred(root) || !root.activeInHierarchy) return;
            var list = new List<GameObject>();
            CollectActiveSelf(root, list);
            foreach (var g in list)
                foreach (var c in g.m_Components.ToArray())
                    if (c is MonoBehaviour mb && g.activeInHierarchy) Activate(mb);
        }

        public static void ScheduleDestroy(Object o, float t) => s_PendingDestroy.Add(new KeyValuePair<Object, double>(o, Time.s_Time + t));

        public static void ProcessPendingDestroys(bool all)
        {
            if (s_PendingDestroy.Count == 0) return;
            var now = s_PendingDestroy.ToArray();
            s_PendingDestroy.Clear();
            foreach (var p in now)
            {
                if (all || p.Value <= Time.s_Time + 1e-6) DestroyNow(p.Key);
                else s_PendingDestroy.Add(p);
            }
        }

        public static void DestroyNow(Object o)
        {
            if (Object.IsNull(o)) return;
            if (o is GameObject go) DestroyGameObject(go);
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c) DestroyComponent(c);
            else o.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            var list = new List<GameObject>();
            CollectAll(go, list);
            if (!Deferred(go))
            {
                foreach (var g in list) foreach (var c in g.m_Components.ToArray()) if (c is MonoBehaviour mb) Deactivate(mb);
                foreach (var g in list)
                    foreach (var c in g.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Messages.Call(mb, Messages.For(mb.GetType()).OnDestroy);
            }
            go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
            foreach (var g in list)
            {
                g.m_Destroyed = true;
                foreach (var c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour mb) { mb.m_Live = false; Coroutine.StopAll(mb); Invoker.Cancel(mb, null); }
                }
            }
            s_Dirty = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (!Deferred(c.m_GameObject))
                {
                    Deactivate(mb);
                    if (mb.m_Awoken) Messages.Call(mb, Messages.For(mb.GetType()).OnDestroy);
                }
                mb.m_Live = false;
                Coroutine.StopAll(mb);
                Invoker.Cancel(mb, null);
                s_Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
            c.m_GameObject?.m_Components.Remove(c);
        }

        public static void Compact()
        {
            if (!s_Dirty) return;
            s_Dirty = false;
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
        }

        public static IEnumerable<GameObject> LiveGameObjects()
        {
            foreach (var go in s_Objects.ToArray()) if (!go.m_Destroyed && go.m_Scene != null) yield return go;
        }

        public static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (var go in LiveGameObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (var c in go.m_Components.ToArray()) if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        public static void SetSceneRecursive(GameObject go, SceneData scene, object assetCtx)
        {
            go.m_Scene = scene;
            go.m_AssetCtx = assetCtx;
            foreach (var ch in go.m_Transform.m_Children) SetSceneRecursive(ch.m_GameObject, scene, assetCtx);
        }

        public static void Clear()
        {
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Ctx.Clear();
            s_PendingDestroy.Clear();
            s_Dirty = false;
        }
    }
}
