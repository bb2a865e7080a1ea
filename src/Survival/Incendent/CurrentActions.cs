/*
 * Persists a per-type list of actions as JSON, one file per action subclass, named "current" +
 * type name + "s.json", so T = Get gives currentGets.json. LoadFromPersistentData makes sure the
 * folder and the file exist before reading it back. SaveCurrentActions and DeleteCurrentActions
 * always use Application.persistentDataPath + "/data", so they reach the loaded file only when the
 * loader was given that same folder.
 */
namespace Survival.Incendent
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using UnityEngine;
    using Newtonsoft.Json;

    [Serializable]
    public class CurrentActions<T> where T : Action, new()
    {
        [JsonProperty("actions")]
        public List<T> Actions;

        /// <summary>
        /// Creates the test collections.
        /// </summary>
        /// <param name="path">Path.</param>
        static void NewTestCollections(string path)
        {
            var coll = new CurrentActions<T>();
            coll.Actions = new List<T>();
            JsonPersistentHelper.Save(path + "/current" + typeof(T).Name + "s.json", coll, false);
        }

        /// <summary>
        /// Loads from persistent data.
        /// </summary>
        /// <returns>The loaded current actions.</returns>
        public static CurrentActions<T> LoadFromPersistentData(string path)
        {
            var p_dir = new DirectoryInfo(path);
            if (!p_dir.Exists)
            {
                p_dir.Create();
            }
            if (new FileInfo(path + "/current" + typeof(T).Name + "s.json").Exists == false)
            {
                NewTestCollections(path);
            }
            return JsonPersistentHelper.Load<CurrentActions<T>>(path + "/current" + typeof(T).Name + "s.json", false);
        }

        /// <summary>
        /// Saves the current actions.
        /// </summary>
        /// <param name="actions">Current actions.</param>
        public static void SaveCurrentActions(CurrentActions<T> actions)
        {
            JsonPersistentHelper.Save(Application.persistentDataPath + "/data/current" + typeof(T).Name + "s.json", actions, false);
        }

        /// <summary>
        /// Deletes the current actions.
        /// </summary>
        public static void DeleteCurrentActions()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/current" + typeof(T).Name + "s.json");
        }
    }
}
