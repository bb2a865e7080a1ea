/*
 * Holds drop boxes keyed by int in a chests JSON file inside the folder chosen by
 * QualityManager.prefixScene. On load, the folder is created if needed. When JsonPersistentHelper
 * reports no current or old file, an empty collection is written so that Load reads a file at the
 * returned path. Saves go through the backup-writing helper.
 */
using System.IO;
using Survival.Building;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    [System.Serializable]
    public class SaveChest
    {
        /// <summary>
        /// Starts as an empty dictionary, so a seeded file writes an empty boxes field rather than
        /// a null one.
        /// </summary>
        [JsonProperty("boxes")] public XmlSerializableDictionary<int, DropBox> boxes = new XmlSerializableDictionary<int, DropBox>();

        public static void NewTestCollections(string path)
        {
            SaveChest collections = new SaveChest();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveChest LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            // Unlike SaveBuildings, the chest file name has no region suffix, so one file serves
            // every region.
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/chests", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveChest>(path);
        }

        public static void SaveCurrentChest(SaveChest chests)
        {
            JsonPersistentHelper.SaveWithBackup(chests, "data" + QualityManager.prefixScene + "/chests");
        }

        public static void DeleteCurrentChest()
        {
            // Removes chests and their Old backup copies for both quality folders.
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/chests.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/chestsOld.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/chests.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/chestsOld.json");
        }
    }
}
