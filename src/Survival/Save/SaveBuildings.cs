/*
 * Saves placed buildings and drop boxes, each keyed by an int, into one JSON file per island
 * region. The file name is objects_ground with SceneIsland.instance.Region appended, inside the
 * prefix-dependent data folder. SceneIsland.instance must therefore be set before loading or
 * saving.
 */
using System.IO;
using Survival.Building;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    [System.Serializable]
    public class SaveBuildings
    {
        [JsonProperty("buildings")] public XmlSerializableDictionary<int, BuildingTemplate> buildings = new XmlSerializableDictionary<int, BuildingTemplate>();

        [JsonProperty("boxes")] public XmlSerializableDictionary<int, DropBox> boxes = new XmlSerializableDictionary<int, DropBox>();

        public static void NewTestCollections(string path)
        {
            SaveBuildings collections = new SaveBuildings();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveBuildings LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            // Each region resolves to its own name; for example, Region North gives
            // objects_groundNorth. A region with no file yet gets an empty seed with both
            // dictionaries empty.
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/objects_ground" + SceneIsland.instance.Region, out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveBuildings>(path);
        }

        public static void SaveCurrentBuildings(SaveBuildings buildings)
        {
            JsonPersistentHelper.SaveWithBackup(buildings, "data" + QualityManager.prefixScene + "/objects_ground" + SceneIsland.instance.Region);
        }
    }
}
