// Stand-in for UnityEngine.SceneManagement's Scene and LoadSceneMode (Unity is not here).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    internal sealed class SceneData
    {
        public int handle;
        public string name;
        public int buildIndex = -1;
        public bool loaded;
        public bool building;
        public bool valid = true;
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }

        public int handle => m_Data != null ? m_Data.handle : 0;
        public string name => m_Data?.name;
        /// <summary>
        /// The path is always built from the name under Assets/Scenes, while Unity gives the
        /// scene's real asset path.
        /// </summary>
        public string path => m_Data != null ? "Assets/Scenes/" + m_Data.name + ".unity" : "";
        public int buildIndex => m_Data != null ? m_Data.buildIndex : -1;
        public bool isLoaded => m_Data != null && m_Data.valid && m_Data.loaded;
        public bool IsValid() => m_Data != null && m_Data.valid;

        public GameObject[] GetRootGameObjects()
        {
            var l = new List<GameObject>();
            GetRootGameObjects(l);
            return l.ToArray();
        }
        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            if (m_Data == null) return;
            foreach (var go in Lifecycle.s_Objects)
                if (!go.m_Destroyed && go.m_Scene == m_Data && go.m_Transform.m_Parent == null) rootGameObjects.Add(go);
        }

        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
        public override bool Equals(object o) => o is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
        public override string ToString() => name ?? "";
    }
}
