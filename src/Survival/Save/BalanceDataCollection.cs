/*
 * Keeps the player's currency amounts and unlock flags in one JSON file under data/balance, a path
 * that does not include QualityManager.prefixScene. LoadFromPersistentData first makes sure the
 * data folder exists. It then asks JsonPersistentHelper whether a current or old copy is present;
 * when neither is, it seeds a new file from PlayerPrefs and loads that. Saving goes through
 * SaveWithBackup, and deletion removes both balance.json and balanceOld.json.
 */
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    public class BalanceDataCollection
    {
        [JsonProperty("golds")] public float Golds;

        [JsonProperty("SAPPHIREs")] public float CrystalEggs;

        [JsonProperty("ancillary")] public float Ancillary;

        [JsonProperty("noads")] public bool NoAds;

        [JsonProperty("pixelmod")] public bool PixelMod;

        [JsonProperty("eggmap")] public bool EggMap;

        /// <summary>
        /// Seeds the first balance file from PlayerPrefs, reading each missing amount as 0;
        /// PixelMod and EggMap are not seeded and stay false.
        /// </summary>
        private static void NewTestCollections(string path)
        {
            BalanceDataCollection collections = new BalanceDataCollection();

            collections.CrystalEggs = PlayerPrefs.GetFloat("BalanceCrystalEgg", 0);
            collections.Golds = PlayerPrefs.GetFloat("BalanceGold", 0);
            collections.Ancillary = PlayerPrefs.GetFloat("BalanceAncillary", 0);

            // Balance.noAds is written as 0 when absent, so NoAds becomes true only when the
            // stored value is exactly 1.
            if (!PlayerPrefs.HasKey("Balance.noAds"))
            {
                PlayerPrefs.SetInt("Balance.noAds", 0);
                PlayerPrefs.Save();
            }


            collections.NoAds = PlayerPrefs.GetInt("Balance.noAds") == 1;
            JsonPersistentHelper.Save(path, collections);
        }

        public static BalanceDataCollection LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data/";
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data/balance", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<BalanceDataCollection>(path);
        }

        public static void SaveCurrentBalance(BalanceDataCollection balance)
        {
            JsonPersistentHelper.SaveWithBackup(balance, "data/balance");
        }

        public static void DeleteBalance()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/balance.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/balanceOld.json");
        }
    }
}
