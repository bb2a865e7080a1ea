/*
 * Saves tutorial progress, a quest-tutorial flag and a step number, in tutorial JSON inside the
 * prefix-dependent data folder. A new file is seeded when no current or old copy is found.
 */
using System.IO;
using Survival.Save;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    [System.Serializable]
    public class SaveTutorial
    {
        //Tутор на квесты
        [JsonProperty("tutorial_quest")] public bool TutorialQuest = true;

        /// <summary>
        /// A seeded file starts at step -1 with the quest tutorial flag on, as set by these
        /// initialisers.
        /// </summary>
        [JsonProperty("step")] public int TutorialStep = -1;


        public static void NewTestCollections(string path)
        {
            SaveTutorial collections = new SaveTutorial();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveTutorial LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("/data" + QualityManager.prefixScene + "/tutorial", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveTutorial>(path);
        }

        public static void SaveCurrentTutorial(SaveTutorial tutorial)
        {
            JsonPersistentHelper.SaveWithBackup(tutorial, "data" + QualityManager.prefixScene + "/tutorial");
        }
    }
}
