// Stand-in for Unity's player loop: the host-facing driver of frames, scenes and prefabs (Unity is not here).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FrameTime = 0.02f;
        public static Func<string, GameObject> PrefabBuilder;
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static event Action OnUpdate;
        public static event Action OnLateUpdate;

        public static bool Building => Lifecycle.s_Ctx.Count > 0;
        public static bool InFrame { get; private set; }
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action<Scene> builder)
        {
            SceneManager.s_Builders[name] = builder;
            if (!SceneManager.s_BuildOrder.Contains(name)) SceneManager.s_BuildOrder.Add(name);
        }

        // what a scene file would have set: serialized references, empty arrays, plain classes
        public static void Wire(Component component) => AutoWire.Wire(component, true);

        public static void Frame()
        {
            if (InFrame) throw new InvalidOperationException("Engine.Frame() called from inside a frame");
            InFrame = true;
            try
            {
                Time.BeginFrame();
                SceneManager.ApplyPending();
                foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                    if (mb.m_Live && !mb.m_Started && !mb.m_Destroyed)
                    {
                        mb.m_Started = true;
                        Messages.Call(mb, Messages.For(mb.GetType()).Start);
                    }
                var snap = Lifecycle.s_Behaviours.ToArray();
                // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more
                // times per frame, once for each fixed timestep the elapsed time covers.
                foreach (var mb in snap) if (Runs(mb)) Messages.Call(mb, Messages.For(mb.GetType()).FixedUpdate);
                Triggers.Step();
                foreach (var mb in snap) if (Runs(mb)) Messages.Call(mb, Messages.For(mb.GetType()).Update);
                Raise(OnUpdate);
                Invoker.RunPass();
                Coroutine.RunPass(false);
                foreach (var mb in snap) if (Runs(mb)) Messages.Call(mb, Messages.For(mb.GetType()).LateUpdate);
                Raise(OnLateUpdate);
                Coroutine.RunPass(true);
                Lifecycle.ProcessPendingDestroys(false);
                Lifecycle.Compact();
            }
            finally
            {
                Time.EndFrame();
                InFrame = false;
            }
        }

        static bool Runs(MonoBehaviour mb) => mb.m_Live && mb.m_Started && !mb.m_Destroyed;

        static void Raise(Action a)
        {
            if (a == null) return;
            foreach (Action d in a.GetInvocationList())
            {
                try { d(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>
        /// Only OnApplicationQuit is sent and PlayerPrefs saved, while Unity's quit then also
        /// disables and destroys the scene objects, which stay alive here.
        /// </summary>
        public static void Quit()
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Awoken) Messages.Call(mb, Messages.For(mb.GetType()).OnApplicationQuit);
            PlayerPrefs.Save();
        }

        public static void Pause(bool paused) => Broadcast(s => s.OnApplicationPause, paused);
        public static void Focus(bool focused) => Broadcast(s => s.OnApplicationFocus, focused);
        static void Broadcast(Func<MessageSet, System.Reflection.MethodInfo> pick, bool arg)
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Live) Messages.Call(mb, pick(Messages.For(mb.GetType())), new object[] { arg });
        }

        public static void Reset()
        {
            foreach (var go in Lifecycle.s_Objects.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) Lifecycle.DestroyNow(go);
            Lifecycle.Clear();
            Coroutine.Clear();
            Invoker.Clear();
            Triggers.Clear();
            SceneManager.Reset();
            Resources.ClearCache();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Unload();
            OnUpdate = null;
            OnLateUpdate = null;
            QuitRequested = false;
        }

        public static IEnumerable<Object> LiveObjects
        {
            get
            {
                foreach (var go in Lifecycle.LiveGameObjects())
                {
                    yield return go;
                    foreach (var c in go.m_Components.ToArray()) if (!c.m_Destroyed) yield return c;
                }
            }
        }
    }
}
