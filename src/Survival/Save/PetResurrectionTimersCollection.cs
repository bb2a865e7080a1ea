/*
 * Persists pet resurrection timers as a JSON file named petResTimers inside the data folder for
 * the current QualityManager.prefixScene. Loading creates the folder, writes an empty collection
 * when JsonPersistentHelper finds neither a current nor an old copy, and then loads from the path
 * the helper reported. Saving uses the backup-writing helper under the same name.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    public class PetResurrectionTimersCollection
    {
        /// <summary>
        /// Holds one list of timers per array entry; a freshly seeded file carries a null array, so
        /// a new collection returns null here.
        /// </summary>
        [XmlArray("collection")] [JsonProperty("collection")] public List<PetRessurectionTimer>[] Timers;

        private static void NewTestCollections(string path)
        {
            PetResurrectionTimersCollection collections = new PetResurrectionTimersCollection();

            JsonPersistentHelper.Save(path, collections);
        }

        public static PetResurrectionTimersCollection LoadFromPersistentData()
        {
            // The folder is created first so that a seed write, if one follows, has a directory to
            // land in.
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/petResTimers", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<PetResurrectionTimersCollection>(path);
        }

        public static void SaveTimers(PetResurrectionTimersCollection timers)
        {
            JsonPersistentHelper.SaveWithBackup(timers, "data" + QualityManager.prefixScene + "/petResTimers");
        }

        public static void DeleteCurrentTimers()
        {
            // Clears both the current and Old copies under data and data-Low, so a later load
            // cannot bring back the deleted timers.
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/petResTimers.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/petResTimersOld.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/petResTimers.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/petResTimersOld.json");
        }
    }
}
