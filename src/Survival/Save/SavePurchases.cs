/*
 * Tracks time-limited shop purchases by name, each with the UTC time from MyNetworkTime when it
 * was last bought, in purchases JSON under the prefix-dependent data folder. AddPurchase and
 * CheckActive both work on the in-memory copy held by ParseObjects.instance.PurchasesSave, so that
 * copy must be loaded first. AddPurchase writes it back to disk at once.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Survival.Building;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Save
{
    [System.Serializable]
    public class SavePurchases
    {
        //Список покупок
        [JsonProperty("purchases")]
        public List<PurchaseTemplate> Items = new List<PurchaseTemplate>();

        public static void NewTestCollections(string path)
        {
            SavePurchases collections = new SavePurchases();

            JsonPersistentHelper.Save(path, collections);
        }

        public static SavePurchases LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
                dirInfo.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/purchases", out path))
            {
                NewTestCollections(path);
            }

            return JsonPersistentHelper.Load<SavePurchases>(path);
        }

        public static void AddPurchase(ShopTemplate shopTemplate)
        {
            var collections = ParseObjects.instance.PurchasesSave;
            // Purchases are matched by template name, so buying the same offer again refreshes its
            // time instead of adding a second entry.
            var currentItem = collections.Items.FirstOrDefault(itm => itm.name == shopTemplate.name);
            if (currentItem != null)
            {
                currentItem.dateTime = MyNetworkTime.Instance.GetTimeUTC();
            }
            else
            {
                collections.Items.Add(new PurchaseTemplate() {name = shopTemplate.name, dateTime = MyNetworkTime.Instance.GetTimeUTC()});
            }

            JsonPersistentHelper.SaveWithBackup(collections, "data" + QualityManager.prefixScene + "/purchases");
        }

        public static void DeletePetsData()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/purchases.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/purchases.json");
        }

        /// <summary>
        /// Maps an item name to its shop template and reports whether that template may be bought.
        /// It returns true when the template was never bought or when its wait of desireShop.time
        /// minutes has passed. Example: bought at 10:00 with time 30, the end time is 10:30; at
        /// 10:30 that is not later than now, so the result is true, while at 10:29 it is false.
        /// </summary>
        public static bool CheckActive(string name)
        {
            ShopTemplate desireShop = ParseObjects.instance.shop.GetTemplateWithItem(name);

            var purchase = ParseObjects.instance.PurchasesSave.Items.FirstOrDefault(itm => itm.name == desireShop.name);
            if (purchase == null)
                return true;

            System.DateTime todayTime = MyNetworkTime.Instance.GetTimeUTC();
            var deltaTime = purchase.dateTime.AddMinutes(desireShop.time);
            bool isBigger = deltaTime > todayTime;
            return !isBigger;
        }
    }
}
