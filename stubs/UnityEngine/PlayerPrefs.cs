// Stand-in for UnityEngine's PlayerPrefs (kept in playerprefs.json under Application.persistentDataPath; Unity is not here).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store s_Store;
        static string s_LoadedFrom;

        /// <summary>
        /// Unity keeps preferences in a platform store, such as the Windows registry, not in a JSON
        /// file under persistentDataPath.
        /// </summary>
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        // loaded lazily, and again if the host points persistentDataPath elsewhere
        static Store S
        {
            get
            {
                if (s_Store != null && s_LoadedFrom == FilePath) return s_Store;
                s_LoadedFrom = FilePath;
                s_Store = null;
                try { if (File.Exists(s_LoadedFrom)) s_Store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(s_LoadedFrom)); }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + s_LoadedFrom + ": " + e.Message); }
                return s_Store ?? (s_Store = new Store());
            }
        }

        static void Drop(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }

        public static void SetInt(string key, int value) { Drop(key); S.ints[key] = value; }
        public static void SetFloat(string key, float value) { Drop(key); S.floats[key] = value; }
        public static void SetString(string key, string value) { Drop(key); S.strings[key] = value ?? ""; }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => S.floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);

        /// <summary>
        /// Nothing reaches the file until Save is called, while Unity also writes preferences when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            if (s_Store == null) return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(s_LoadedFrom));
                File.WriteAllText(s_LoadedFrom, JsonConvert.SerializeObject(s_Store, Formatting.Indented));
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot write " + s_LoadedFrom + ": " + e.Message); }
        }

        // forget the in-memory copy (unsaved changes are lost, as when the app is killed)
        internal static void Unload() { s_Store = null; s_LoadedFrom = null; }
    }
}
