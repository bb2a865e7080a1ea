/*
 * Keeps the running state of incendents in three arrays of observable collections, stored as
 * started, completed and failed in currentIncendents.json. Loading creates the folder and, on
 * first run, a seed file before reading it. Saving and deleting always use
 * Application.persistentDataPath + "/data", so they match the loaded file only when the loader got
 * that same folder.
 */
namespace Survival.Incendent
{
	using System.IO;
	using System.Xml.Serialization;
    using UnityEngine;
    using UniRx;
    using Newtonsoft.Json;

    [XmlType("current_incendents")]
    public class CurrentIncendentsCollection
    {
        /// <summary>
        /// Each array slot is its own ReactiveCollection, so changes to one slot can be observed
        /// apart from the others.
        /// </summary>
        [XmlArray("started")]
        [JsonProperty("started")]
        public ReactiveCollection<Incendent>[] Started;

        [XmlArray("completed")]
        [JsonProperty("completed")]
        public ReactiveCollection<Incendent>[] Completed;

        [XmlArray("failed")]
        [JsonProperty("failed")]
        public ReactiveCollection<Incendent>[] Failed;

        /// <summary>
        /// Creates the test collections.
        /// </summary>
        /// <param name="path">Path.</param>
        static void NewTestCollections(string path)
        {
            var coll = new CurrentIncendentsCollection();
            // Only Started is filled, with three empty collections. Completed and Failed stay null
            // in the seed file, so code reading them after a first load has to expect null.
            coll.Started = new ReactiveCollection<Incendent>[3];
            for (var type = 0; type < coll.Started.Length; ++type)
            {
                coll.Started[type] = new ReactiveCollection<Incendent>();
            }
            JsonPersistentHelper.Save(path + "/currentIncendents.json", coll, false);
        }

        /// <summary>
        /// Loads from persistent data.
        /// </summary>
        /// <returns>The loaded current incendents.</returns>
        public static CurrentIncendentsCollection LoadFromPersistentData(string path)
        {
			var p_dir = new DirectoryInfo(path);
			if (!p_dir.Exists)
			{
				p_dir.Create();
			}
            if (new FileInfo(path + "/currentIncendents.json").Exists == false)
            {
				NewTestCollections(path);
            }
            return JsonPersistentHelper.Load<CurrentIncendentsCollection>(path + "/currentIncendents.json", false);
        }

        /// <summary>
        /// Saves the current incendents.
        /// </summary>
        /// <param name="incendents">Current incendents.</param>
        public static void SaveCurrentIncendents(CurrentIncendentsCollection incendents)
        {
            JsonPersistentHelper.Save(Application.persistentDataPath + "/data/currentIncendents.json", incendents, false);
        }

        /// <summary>
        /// Deletes the current incendents.
        /// </summary>
        public static void DeleteCurrentIncendents()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/currentIncendents.json");
        }
    }
}
