/*
 * Holds assorted session state in temp JSON inside the prefix-dependent data folder: bed, death
 * and player regions and positions, a timer, a gift end time, weather and cloud settings, a cycle
 * time, a fast_food string and the player's pet. Load creates the folder and, when
 * JsonPersistentHelper finds no current or old file, writes a default instance before loading from
 * the reported path. SaveCurrentTemp writes with backup, and DeleteCurrentTemp removes temp.json
 * from both data and data-Low.
 */
using System;
using System.IO;
using Survival.Collections;
using Survival.Building;
using Survival.Save;
using Newtonsoft.Json;
using UnityEngine;
using Survival.Unit;


namespace Survival.Save
{
    [Serializable]
    public class SaveTemp
    {
        [JsonProperty("bed_position")] public SerializableVector3 bedPosition;
        [JsonProperty("bed_region")] public string bedRegion;
        [JsonProperty("player_region")] public string playerRegion;

        [JsonProperty("nasatoceratops_egg_collection_count")]
        public int NasatoceratopsEggCollectionCount;

        /// <summary>
        /// The field initialisers give a fresh file a zero death position, a timer of 30 and a
        /// default DateTime for the gift end; unset fields such as Cycle also take DateTime's
        /// default.
        /// </summary>
        [JsonProperty("die_position")] public SerializableVector3 diePosition = Vector3.zero;
        [JsonProperty("die_region")] public string dieRegion = string.Empty;
        [JsonProperty("timer")] public float timer = 30;
        [JsonProperty("gift_end_time")] public DateTime giftEndTime = new DateTime();


        [JsonProperty("clouds")] public TOD_CloudType Clouds;

        [JsonProperty("weather")] public TOD_WeatherType Weather;

        [JsonProperty("is_rain")] public bool isRainNow;

        [JsonProperty("change_weather")] public bool changeWeather;

        [JsonProperty("count_weather")] public int countWeather;

        [JsonProperty("rain_range_intensity")] public float rainRangeIntensity;

        [JsonProperty("rain_intensity")] public float rainintensity;

        [JsonProperty("fog_range")] public float rainFogRange;

        [JsonProperty("cycle")] public DateTime Cycle;

        [JsonProperty("fast_food")] public string fast_food;

        /// <summary>
        /// Created up front so that a seeded file already carries a pet object instead of null.
        /// </summary>
        [JsonProperty("player_pet")] public SavePlayerPet PlayerPet = new SavePlayerPet();


        public static void NewTestCollections(string path)
        {
            SaveTemp collections = new SaveTemp();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SaveTemp LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/temp", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SaveTemp>(path);
        }

        public static void SaveCurrentTemp(SaveTemp temp)
        {
            JsonPersistentHelper.SaveWithBackup(temp, "data" + QualityManager.prefixScene + "/temp");
        }

        public static void DeleteCurrentTemp()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/temp.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/temp.json");
        }
    }
}
