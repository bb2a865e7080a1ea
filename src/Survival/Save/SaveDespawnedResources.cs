/*
 * Records despawned resources, animals and buildings as three lists of ResourceDespawed, written
 * to one JSON file per island region. The file name is despawned_resources plus
 * SceneIsland.instance.Region, inside the prefix-dependent data folder. A region without a file
 * gets an empty seed, logged through Debug.Log, before it is loaded.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Survival.Building;
using Survival.Save;
using Newtonsoft.Json;
using UnityEngine;
using Survival.Unit;
using Debug = UnityEngine.Debug;

namespace Survival.Save
{
    [System.Serializable]
    public class SaveDespawnedResources
    {
        /// <summary>
        /// All three lists start empty, so a seeded file loads as empty lists for a region that has
        /// never been saved.
        /// </summary>
        [JsonProperty("resources")]
        public List<ResourceDespawed> despawnResource = new List<ResourceDespawed>();

        [JsonProperty("animals")]
        public List<ResourceDespawed> despawnAnimals = new List<ResourceDespawed>();

        [JsonProperty("buildings")]
        public List<ResourceDespawed> despawnBuilding = new List<ResourceDespawed>();

        public static void NewTestCollections(string path)
        {
            SaveDespawnedResources collections = new SaveDespawnedResources();
            Debug.Log("NewTestCollection!");
            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveDespawnedResources LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/despawned_resources" + SceneIsland.instance.Region, out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveDespawnedResources>(path);
        }

        /// <summary>
        /// Region is read again at save time, so if the region changes between load and save, the
        /// data is written to the new region's file.
        /// </summary>
        public static void SaveCurrentDespawnedResources(SaveDespawnedResources resources)
        {
            JsonPersistentHelper.SaveWithBackup(resources, "data" + QualityManager.prefixScene + "/despawned_resources" + SceneIsland.instance.Region);
        }

    }
}
