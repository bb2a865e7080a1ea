using System;
using System.Linq;
using UnityEngine;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// Holds the player's sale state for the shop. SceneOption switches it on and calls Init once
    /// all UI scenes have loaded.
    /// </summary>
    public class SalesChecker : MonoBehaviour
    {
        public static SalesChecker Instance;

        /// <summary>
        /// The player's sale state (the active sale, if any), set by Init.
        /// </summary>
        public CurrentUserSale CurrentSale { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Keeps the active sale while it runs (Duration hours from StartTime). When it has run
        /// out, the catalogue's down time starts; once that is over, the first catalogue sale
        /// marked active_now starts now. A change is saved (currentSales.json) and the shop's
        /// sale banner follows it.
        /// </summary>
        public void Init()
        {
            CurrentSale = ParseObjects.instance.CurrentUserSale;
            DateTime now = MyNetworkTime.Instance.GetTimeUTC();
            bool changed = false;
            if (CurrentSale.ActiveSale != null && CurrentSale.ActiveSale.StartTime.AddHours(CurrentSale.ActiveSale.Duration) <= now)
            {
                CurrentSale.ActiveSale = null;
                CurrentSale.CurrentDownTimeStart = now;
                CurrentSale.CurrentDownTime = ParseObjects.instance.Sales.DownTime;
                changed = true;
            }
            if (CurrentSale.ActiveSale == null && CurrentSale.CurrentDownTimeStart.AddHours(CurrentSale.CurrentDownTime) <= now)
            {
                Sale next = ParseObjects.instance.Sales.Sales.FirstOrDefault(s => s.ActiveNow);
                if (next != null)
                {
                    next.StartTime = now;
                    CurrentSale.ActiveSale = next;
                    changed = true;
                }
            }
            if (changed)
            {
                ParseObjects.instance.CurrentUserSale = CurrentSale;
            }
            SceneOption.instance.panelShop.SalesAddon.Init();
        }

        /// <summary>
        /// The template's price under the active sale and the extra quantity the sale adds: a
        /// category discount by the template's Category, a group discount or bonus by its name.
        /// </summary>
        public void GetCurrentCostAmount(ShopTemplate template, out int cost, out int extraAmount)
        {
            cost = template.cost;
            extraAmount = 0;
            Sale sale = CurrentSale.ActiveSale;
            if (sale.Cast(out CategoryDiscountSale categorySale))
            {
                var pars = categorySale.CategoriesSale.FirstOrDefault(q => q.SaleCategory == template.Category);
                if (pars != null)
                {
                    cost = Mathf.RoundToInt(cost * pars.SaleCostCoef);
                }
            }
            else if (sale.Cast(out GroupDiscountGoodSale discountSale))
            {
                var good = discountSale.SaleGoods.FirstOrDefault(q => q.Name == template.name);
                if (good != null)
                {
                    cost = Mathf.RoundToInt(cost * good.SaleCostCoef);
                }
            }
            else if (sale.Cast(out GroupBonusGoodSale bonusSale))
            {
                var good = bonusSale.SaleGoods.FirstOrDefault(q => q.Name == template.name);
                if (good != null)
                {
                    extraAmount = good.Quantity;
                }
            }
        }
    }
}
