/*
 * Saves player stat values as a dictionary from StatEnum to float in stats JSON within the
 * prefix-dependent data folder. When neither a current nor an old file exists, an empty dictionary
 * is written first, so a first load yields no stat entries. Saving goes through the backup helper.
 */
using System.IO;
using Survival.Save;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    [System.Serializable]
    public class SaveStats
    {
        [JsonProperty("list")]
        public XmlSerializableDictionary<StatEnum, float> playerStats = new XmlSerializableDictionary<StatEnum, float>();

        public static void NewTestCollections(string path)
        {
            SaveStats collections = new SaveStats();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveStats LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/stats", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveStats>(path);
        }

        public static void SaveCurrentStats(SaveStats stats)
        {
            JsonPersistentHelper.SaveWithBackup(stats, "data" + QualityManager.prefixScene + "/stats");
        }

    }
}
