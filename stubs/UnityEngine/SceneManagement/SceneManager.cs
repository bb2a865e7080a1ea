// Stand-in for UnityEngine.SceneManagement's SceneManager (scenes come from builders the host registers; Unity is not here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        sealed class Op { public string Name; public LoadSceneMode Mode; public SceneData Unload; public AsyncOperation Async; public int ReadyFrame; }

        internal static readonly Dictionary<string, Action<Scene>> s_Builders = new Dictionary<string, Action<Scene>>();
        internal static readonly List<string> s_BuildOrder = new List<string>();
        static readonly List<SceneData> s_Loaded = new List<SceneData>();
        static readonly List<Op> s_Pending = new List<Op>();
        static SceneData s_Active, s_DontDestroy;
        static int s_NextHandle;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetSceneByName(string name)
        {
            foreach (var sd in s_Loaded) if (sd.name == name) return new Scene(sd);
            return default(Scene);
        }
        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (var sd in s_Loaded) if (sd.buildIndex == buildIndex) return new Scene(sd);
            return default(Scene);
        }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || !s_Loaded.Contains(scene.m_Data)) throw new ArgumentException("SceneManager.SetActiveScene failed; scene '" + scene.name + "' is not loaded and therefore cannot be set active");
            SetActive(scene.m_Data);
            return true;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        // applied at the start of the next frame (Unity loads at the end of this one)
        public static void LoadScene(string sceneName, LoadSceneMode mode) => s_Pending.Add(new Op { Name = sceneName, Mode = mode, ReadyFrame = Time.frameCount + (Engine.InFrame ? 1 : 0) });
        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Queue(new Op { Name = sceneName, Mode = mode });

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // Unity refuses to unload the last loaded scene, but this stub queues that unload too.
            if (!scene.IsValid() || !s_Loaded.Contains(scene.m_Data))
                throw new ArgumentException("Scene to unload is invalid");
            return Queue(new Op { Unload = scene.m_Data });
        }

        static string NameOf(int index) => index >= 0 && index < s_BuildOrder.Count ? s_BuildOrder[index] : throw new ArgumentException("Scene with build index " + index + " is not registered");

        static AsyncOperation Queue(Op op)
        {
            op.Async = new AsyncOperation();
            // completes on a later frame: at least one whole frame sees isDone == false
            op.ReadyFrame = Time.frameCount + (Engine.InFrame ? 2 : 1);
            s_Pending.Add(op);
            return op.Async;
        }

        // start of a frame: sync loads requested last frame, async ones whose time has come (in request order)
        internal static void ApplyPending()
        {
            while (s_Pending.Count > 0)
            {
                var op = s_Pending[0];
                if (Time.frameCount < op.ReadyFrame) break;
                if (op.Async != null)
                {
                    // Progress jumps straight from 0 to 0.9 once the ready frame comes, where
                    // Unity reports it rising while the scene loads.
                    op.Async.m_Progress = 0.9f;
                    if (!op.Async.allowSceneActivation) break;
                }
                s_Pending.RemoveAt(0);
                if (op.Unload != null) Unload(op.Unload);
                else Load(op.Name, op.Mode);
                op.Async?.Complete();
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var sd in s_Loaded.ToArray()) Unload(sd);
            var data = new SceneData { handle = ++s_NextHandle, name = name, buildIndex = s_BuildOrder.IndexOf(name) };
            s_Loaded.Add(data);
            if (mode == LoadSceneMode.Single || s_Active == null) SetActive(data);
            // A name with no registered builder still loads as an empty scene, whereas Unity logs
            // an error and loads nothing for a scene not in the build.
            s_Builders.TryGetValue(name, out var builder);
            Lifecycle.RunBuilder(new BuildCtx { Scene = data }, () => builder?.Invoke(new Scene(data)));
            data.loaded = true;
            Raise(sceneLoaded, h => h(new Scene(data), mode));
        }

        static void Unload(SceneData sd)
        {
            if (!s_Loaded.Contains(sd)) return;
            foreach (var go in new Scene(sd).GetRootGameObjects()) Lifecycle.DestroyNow(go);
            s_Loaded.Remove(sd);
            sd.loaded = false;
            sd.valid = false;
            if (s_Active == sd) SetActive(s_Loaded.Count > 0 ? s_Loaded[0] : null);
            Raise(sceneUnloaded, h => h(new Scene(sd)));
        }

        static void SetActive(SceneData sd)
        {
            if (s_Active == sd) return;
            var old = s_Active;
            s_Active = sd;
            if (sd != null) Raise(activeSceneChanged, h => h(new Scene(old), new Scene(sd)));
        }

        static void Raise<T>(T handlers, Action<T> call) where T : Delegate
        {
            if (handlers == null) return;
            foreach (var d in handlers.GetInvocationList())
            {
                try { call((T)d); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // the scene runtime objects go to (Unity always has one)
        internal static SceneData ActiveOrDefault()
        {
            if (s_Active == null)
            {
                var sd = new SceneData { handle = ++s_NextHandle, name = "Untitled", loaded = true };
                s_Loaded.Add(sd);
                s_Active = sd;
            }
            return s_Active;
        }

        internal static void MoveToDontDestroy(GameObject root)
        {
            if (root.m_Scene == null) return;
            if (s_DontDestroy == null) s_DontDestroy = new SceneData { handle = ++s_NextHandle, name = "DontDestroyOnLoad", loaded = true };
            Lifecycle.SetSceneRecursive(root, s_DontDestroy, null);
        }

        internal static void Reset()
        {
            s_Loaded.Clear();
            s_Pending.Clear();
            s_Active = null;
            s_DontDestroy = null;
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }
    }
}
