// Stand-in for UnityEngine's Resources (text from Engine.ResourcesPath, prefabs from Engine.PrefabBuilder, art as blank placeholders; Unity is not here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_TextExtensions = { ".json", ".txt", ".csv", ".bytes", ".xml", ".yaml", ".html", ".htm" };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var t = systemTypeInstance ?? typeof(Object);
            if (t == typeof(TextAsset)) return LoadText(path);
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var go = LoadPrefab(path);
                return go == null || t == typeof(GameObject) ? go : (Object)go.GetComponent(t);
            }
            if (t == typeof(Object)) return (Object)LoadPrefab(path) ?? LoadText(path);
            if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract && t != typeof(Texture)) return null;
            var key = t.FullName + ":" + path;
            if (!s_Cache.TryGetValue(key, out var o) || Object.IsNull(o))
                s_Cache[key] = o = Placeholder(t == typeof(Texture) ? typeof(Texture2D) : t, LastSegment(path));
            return o;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // The operation finishes at once and nothing is unloaded, while Unity unloads unused
            // assets over time.
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static string LastSegment(string path) { int i = path.LastIndexOf('/'); return i >= 0 ? path.Substring(i + 1) : path; }

        static TextAsset LoadText(string path)
        {
            var key = "text:" + path;
            if (s_Cache.TryGetValue(key, out var o) && !Object.IsNull(o)) return (TextAsset)o;
            foreach (var ext in s_TextExtensions)
            {
                var file = Path.Combine(Engine.ResourcesPath, path + ext);
                if (!File.Exists(file)) continue;
                var ta = new TextAsset(File.ReadAllBytes(file), LastSegment(path));
                s_Cache[key] = ta;
                return ta;
            }
            return null;
        }

        // the prefab is an asset: outside every scene, so it gets no messages; Instantiate clones it into a scene
        static GameObject LoadPrefab(string path)
        {
            var key = "prefab:" + path;
            if (s_Cache.TryGetValue(key, out var o) && !Object.IsNull(o)) return (GameObject)o;
            if (Engine.PrefabBuilder == null) return null;
            GameObject go = null;
            Lifecycle.RunBuilder(new BuildCtx(), () => go = Engine.PrefabBuilder(path));
            if (go != null) s_Cache[key] = go;
            return go;
        }

        internal static Object Placeholder(Type t, string name)
        {
            Object o;
            if (t == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (t == typeof(Sprite)) { var tex = new Texture2D(2, 2) { name = name }; o = Sprite.Create(tex, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f)); }
            else if (t == typeof(RenderTexture)) o = new RenderTexture(2, 2, 0);
            else if (t == typeof(Material)) o = new Material(Shader.Find("Standard"));
            else o = (Object)Lifecycle.Create(t);
            o.name = name;
            return o;
        }

        internal static void ClearCache() => s_Cache.Clear();
    }
}
