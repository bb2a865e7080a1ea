/*
 * Stores the player's pet collection as pets_data in the prefix-dependent data folder. Loading
 * creates the folder, lets JsonPersistentHelper report a current or old file, seeds a default when
 * neither exists, and then loads. The seed holds an empty SavePlayerPetCollection rather than a
 * null field.
 */
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Survival.Collections;
using Survival.Unit;
using UnityEngine;
using UnityEngine.AI;

namespace Survival.Save
{
    [System.Serializable]
    public class PetsData
    {
        [JsonProperty("playet_pets_collection")]
        public SavePlayerPetCollection PetCollection;

        public static void NewTestCollections(string path)
        {
            JsonPersistentHelper.Save(path, new PetsData()
            {
                PetCollection = new SavePlayerPetCollection()
            });
        }

        public static PetsData LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/pets_data", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<PetsData>(path);
        }

        public static void SaveCurrentPets(PetsData petsData)
        {
            JsonPersistentHelper.SaveWithBackup(petsData, "data" + QualityManager.prefixScene + "/pets_data");
        }

        /// <summary>
        /// Deletes the current and Old copies in both data and data-Low by fixed path, regardless
        /// of the active prefix, so pet data is removed for both folders.
        /// </summary>
        public static void DeletePetsData()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/pets_data.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/pets_dataOld.json");

            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/pets_data.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/pets_dataOld.json");
        }
    }
}
