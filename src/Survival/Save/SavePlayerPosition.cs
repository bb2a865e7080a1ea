/*
 * Stores the player's position and rotation in player_position JSON inside the prefix-dependent
 * data folder. Load creates the folder and, when no current or old copy exists, writes a new
 * instance with both fields at their defaults, then reads back the reported path.
 * SaveCurrentPosition writes through the backup helper.
 */
using System.IO;
using Survival.Save;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    [System.Serializable]
    public class SavePlayerPosition
    {
        /// <summary>
        /// Both fields are left unset in a seeded file, so a first load returns whatever defaults
        /// these wrapper types carry.
        /// </summary>
        [JsonProperty("player_position")] public SerializableVector3 playerPosition;
        [JsonProperty("player_rotation")] public SerializableQuaternion playerRotation;


        public static void NewTestCollections(string path)
        {
            SavePlayerPosition collections = new SavePlayerPosition();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SavePlayerPosition LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/player_position", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SavePlayerPosition>(path);
        }

        public static void SaveCurrentPosition(SavePlayerPosition position)
        {
            JsonPersistentHelper.SaveWithBackup(position, "data" + QualityManager.prefixScene + "/player_position");
        }
    }
}
