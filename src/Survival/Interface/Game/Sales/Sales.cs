/*
 * Data types for sales read from JSON, plus saving and loading of the player's current sale state.
 * Sale holds the shared start time, duration, name, weight and active flag. Its four subclasses
 * each add a list, under the same JSON key list, of either category parameters or single goods.
 * CurrentUserSale is loaded from and saved to a currentSales file in a data folder whose name ends
 * with QualityManager.prefixScene, and a default record is written when no file exists.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using UnityEngine;


namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// Cost coefficient for one shop category, read from the JSON key cost.
    /// </summary>
    public sealed class CategoryDiscountSaleParams : CategorySaleParams
    {
        [JsonProperty("cost")]
        public float SaleCostCoef;
    }

    public class CategorySaleParams
    {
        [JsonProperty("category")]
        public ShopCategory SaleCategory;
    }
    
    /// <summary>
    /// Quantity coefficient for one shop category, read from the JSON key quantity.
    /// </summary>
    public sealed class CategoryBonusSaleParams : CategorySaleParams
    {
        [JsonProperty("quantity")]
        public float SaleQuantityCoef;
    }

    /// <summary>
    /// The player's active sale and down-time state; a new record sets the down-time start to
    /// DateTime.MinValue.
    /// </summary>
    public class CurrentUserSale
    {
        [JsonProperty("active_sale")]
        public Sale ActiveSale;
        [JsonProperty("current_down_time")]
        public float CurrentDownTime;
        [JsonProperty("current_down_time_start")]
        public DateTime CurrentDownTimeStart;


        /// <summary>
        /// Writes a record with zero down time, the minimum start time and no active sale, so the
        /// load that follows has a file to read.
        /// </summary>
        private static void NewTestCollections(string path)
        {
            CurrentUserSale userSale = new CurrentUserSale();
            userSale.CurrentDownTime = 0;
            userSale.CurrentDownTimeStart = DateTime.MinValue;
                        
            JsonPersistentHelper.Save(path, userSale, true);
        }

        /// <summary>
        /// Creates the data folder if it is missing. CheckCurrentAndOld returns the file path
        /// through its out argument, and when it returns false the default record is saved at that
        /// path before loading.
        /// </summary>
        public static CurrentUserSale LoadFromPersistentData()
        {
            string path = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";
            var dir = new System.IO.DirectoryInfo(path);
            if (!(dir.Exists))
                dir.Create();
            if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/currentSales", out path))
            {
                NewTestCollections(path);
            }
            return JsonPersistentHelper.Load<CurrentUserSale>(path);
        }

        /// <summary>
        /// Saves with a backup under the same relative name that LoadFromPersistentData checks.
        /// </summary>
        public static void SaveCurrentUserSales(CurrentUserSale sales)
        {
            JsonPersistentHelper.SaveWithBackup(sales, "data" + QualityManager.prefixScene + "/currentSales");
        }

        /// <summary>
        /// Clears the plain and "-Low" folders with their Old copies, whatever the current
        /// QualityManager.prefixScene is.
        /// </summary>
        public static void DeleteCurrentSales()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/currentSales.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/currentSalesOld.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/currentSales.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/currentSalesOld.json");
        }
    }
    
    public sealed class CategoryBonusSale : Sale
    {
        [JsonProperty("list")]
        public CategoryBonusSaleParams[] CategoriesSale;
    }
    
    public sealed class CategoryDiscountSale : Sale
    {
        [JsonProperty("list")]
        public CategoryDiscountSaleParams[] CategoriesSale;
    }

    public sealed class GroupBonusGoodSale : Sale
    {
        [JsonProperty("list")]
        public SoleBonusGoodSale[] SaleGoods;
    }

    public sealed class GroupDiscountGoodSale : Sale
    {
        [JsonProperty("list")]
        public SoleDiscountGoodSale[] SaleGoods;
    }

    /// <summary>
    /// The XmlInclude attributes let an XmlSerializer for Sale read and write all four subclasses.
    /// </summary>
    [XmlIncludeAttribute(typeof(CategoryBonusSale)), XmlIncludeAttribute(typeof(CategoryDiscountSale)),
     XmlIncludeAttribute(typeof(GroupBonusGoodSale)), XmlIncludeAttribute(typeof(GroupDiscountGoodSale))]
    public class Sale
    {
        [JsonProperty("start_time")]
        public DateTime StartTime;
        [JsonProperty("duration")]
        public float Duration;        
        [JsonProperty("name")]
        public string Name;
        [JsonProperty("weight")]
        public float Weight;
        [JsonProperty("active_now")]
        public bool ActiveNow;
    }
    
    
}
