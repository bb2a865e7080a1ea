/*
 * Persists inventory contents, a bag size and a list of PlayerItemsTemplate entries, as items JSON
 * in the prefix-dependent data folder. Loading creates the folder and, when no current or old file
 * is found, seeds an empty inventory with bagSize 0. Saving uses the backup-writing helper.
 */
using System.Collections.Generic;
using System.IO;
using Survival.Building;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    [System.Serializable]
    public class SaveItems
    {
        //Состояние реюкзки
        [JsonProperty("bag_size")] public int bagSize;

        //Список предметов
        [JsonProperty("items")] public List<PlayerItemsTemplate> Items = new List<PlayerItemsTemplate>();

        public static void NewTestCollections(string path)
        {
            SaveItems collections = new SaveItems();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveItems LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/items", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveItems>(path);
        }

        public static void SaveCurrentItems(SaveItems items)
        {
            JsonPersistentHelper.SaveWithBackup(items, "data" + QualityManager.prefixScene + "/items");
        }

        /// <summary>
        /// Removes items.json from both the data and data-Low folders by fixed path, independent of
        /// the active prefix.
        /// </summary>
        public static void DeleteCurrentItems()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/items.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/items.json");
        }
    }
}
