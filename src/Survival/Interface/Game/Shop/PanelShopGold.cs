/*
 * Shows shop templates of one ShopItemType (gold, sapphire or special) through a ShopPageScroller
 * and starts real-money purchases. It also grants the rewards when a purchase event arrives. Init
 * must be called to subscribe BuyItemListener to EventBuyItem, and OnDestroy removes it. The
 * listener resolves the event name first as a shop template, then as an offer. It applies any
 * active category bonus sale to copied currency amounts, passes the result through the essence
 * bonus check and shows it in the reward panel. The class also reports whether any ad-paid
 * template of a type is available again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using UnityEngine;
namespace Survival.Interface.Game.Shop
{
    public class PanelShopGold : MonoBehaviour
    {
        public PanelWaitLoading panelLoading;
        public RectTransform panelContentRectTransform;
        public RectTransform panelTemplateRectTransform;
        public RewardPanel RewardPanel;
        public SalesPanelAddon SalesAddon;
        public ShopPageScroller PageScroller;

        /// <summary>
        /// Set by Show and cleared by Update, which then calls UpdateContent once.
        /// </summary>
        private bool needUpdate;

        private ShopItemType selectType;

        List<PanelShopSlotTemplate> childObject = new List<PanelShopSlotTemplate>();
        private List<ShopTemplate> selectItems = new List<ShopTemplate>();

        public void Show(ShopItemType type)
        {
            selectType = type;
            gameObject.SetActive(true);
            needUpdate = true ;
            SetChild();
            MyIAP.instance.UpdateIssuePurchase();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        #region Unity

        public void Init()
        {
            Events.instance.AddListener<EventBuyItem>(BuyItemListener);
        }

        public void OnDisable()
        {
            // Every slot is faded and hidden, the page hidden and the template list emptied, so
            // the next Show starts from a fresh list.
            foreach (var child in childObject)
            {
                child.FadeSlot(0.0f, 0.0f, Ease.Linear);
                child.Hide();
            }

            PageScroller.HidePage();
            selectItems.Clear();
            MApplication.fullMenu = true;
        }

        void OnDestroy()
        {
            Events.instance.RemoveListener<EventBuyItem>(BuyItemListener);
        }
        
        bool TryGetTemplate(EventBuyItem arg, out ShopTemplate template)
        {
            template = ParseObjects.instance.shop.GetTemplate(arg.name);
            if (template != null)
            {
                return true;
            }
            return false;
        }

        bool TryGetOffer(EventBuyItem arg, out Game.Offer.Offer offer)
        {
            offer = OfferChecker.Instance.GetOffer(arg.name);
            if (offer != null)
            {
                return true;
            }
            return false;
        }

        bool CheckBonus(ShopCategory cat, out CategoryBonusSaleParams pars)
        {
            CategoryBonusSale categorySale;
            // Only a CategoryBonusSale counts, and the first of its entries for the category is
            // returned. pars is null whenever false is returned.
            if (CastHelper.Cast(SalesChecker.Instance.CurrentSale.ActiveSale, out categorySale))
            {
                var saleParams =
                    categorySale.CategoriesSale.AsEnumerable().Where(q => q.SaleCategory == cat).ToList();
                if (saleParams.Any())
                {
                    pars = saleParams.ToList()[0];
                    return true;
                }
            }
            pars = null;
            return false;
        }

        void BuyItemListener(EventBuyItem arg)
        {
            ShopTemplate template;
            Game.Offer.Offer offer;
            // The event name is tried as a shop template first, and only if there is none is it
            // looked up as an offer. If neither matches, no reward is given, but the scroller
            // update and BuyItemEnd still run.
            if (TryGetTemplate(arg, out template))
            {
                Debug.Log("BUY " + template.type);
                switch (template.type)
                {
                    case ShopItemType.GOLD:
                    case ShopItemType.SAPPHIRE:
                        MyAnalytics.AddCurrency(template.money, MyIAP.GetPlace());
                        break;
                    case ShopItemType.ITEM:
                        MyAnalytics.BuyInapp(template.name);
                        break;
                    case ShopItemType.SPECIAL:
                        MyAnalytics.BuyOffer(template.name);
                        // Special templates can also turn off ads and unlock the egg map, which
                        // switches the options to the map tab.
                        if (template.isNoAds)
                        {
                            Balance.noAds = true;
                        }
                        if (template.isEggMap)
                        {
                            Balance.eggMap = true;
                            SceneOption.instance.panelMap.EggFirstTime = true;
                            SceneOption.instance.panelOption.ShowGroup(OptionTabs.Map);
                        }
                        break;
                }

                MyAnalytics.AppsFlyerLogPurchases(
                    MyIAP.instance.GetInfo(template.name), "Shop", template.name);

                // A missing money list becomes an empty array on the template itself, so the copy
                // below never meets null.
                if (template.money == null)
                {
                    template.money = new ShopTemplateActionsMoney[] {};
                }
                // The entries are copied, so the amounts scaled below leave the template as it is.
                var modifiedMoney = template.money.Select(m => new ShopTemplateActionsMoney(m.name, m.currency, m.amount)).ToList();
                foreach (var temptMoney in modifiedMoney)
                {
                    CategoryBonusSaleParams bonusParams;
                    // Each copied entry is scaled by its category coefficient and floored. 150
                    // gold at 1.5 gives 225, while 101 gold gives 151.5, floored to 151.
                    if (temptMoney.currency == Currency.GOLD && CheckBonus(ShopCategory.GOLD, out bonusParams))
                    {
                        temptMoney.amount =
                            Mathf.FloorToInt((float)temptMoney.amount * bonusParams.SaleQuantityCoef);
                    }
                    if (temptMoney.currency == Currency.SAPPHIRE && CheckBonus(ShopCategory.SAPPHIRE, out bonusParams))
                    {
                        temptMoney.amount =
                            Mathf.FloorToInt((float)temptMoney.amount * bonusParams.SaleQuantityCoef);
                    }
                }
                // The essence bonus check sees the scaled amounts, and its result, not the
                // template, is what the reward panel shows.
                var essenceBonus = EssencesBonusManager.Instance.CheckForBonus(template.items, modifiedMoney.ToArray(), template.pet, EssenceSourceEnum.shop);
                RewardPanel.Instance.Show(essenceBonus.items, essenceBonus.money, essenceBonus.pet, Currency.REAL,
                    new Incendent.ActionEntityWhereFromShop { Name = "Shop" });
            }
            else if (TryGetOffer(arg, out offer))
            {
                MyAnalytics.BuyOffer(offer.Name);
                MyAnalytics.OfferStatistic("Inapp", offer.Name);
                MyAnalytics.AppsFlyerLogPurchases(
                    MyIAP.instance.GetInfo(offer.Name), "Offer", offer.Name);
                ShopTemplateActionsItems[] items;
                ShopTemplateActionsMoney[] moneys;
                ShopTemplateActionsPet[] pets;
                // Offers without a card give their ValuableRewards; offers with a card take their
                // rewards from CheckCard with index 0.
                if (offer.Card == null)
                {
                    items = offer.ValuableRewards.Items;
                    moneys = offer.ValuableRewards.Money;
                    pets = offer.ValuableRewards.Pet;
                }
                else
                {
                    OfferChecker.Instance.CheckCard(offer, 0, out items, out moneys, out pets);
                }
                var essenceBonus = EssencesBonusManager.Instance.CheckForBonus(items, moneys, pets, EssenceSourceEnum.offers);
                RewardPanel.Instance.Show(essenceBonus.items, essenceBonus.money, essenceBonus.pet, Currency.REAL, new Incendent.ActionEntityWhereFromShop { Name = "Shop" });
                Debug.Log("BuyItemListener TryGetOffer OFFER " + offer.IsNoAds);
                if (offer.IsNoAds)
                {
                    Balance.noAds = true;
                }
                WorldEvents.EventOfferBuy();
                Offer.PanelOfferBuy.Instance.UpdateBuyOffer();
            }
            // Runs for templates, offers and unknown names alike.
            PageScroller.UpdateShopSlotTemplate();
            WorldEvents.BuyItemEnd();
        }

        #endregion
        

        public void UpdateContent()
        {
        }


        void SetChild()
        {
            selectItems = ParseObjects.instance.shop.GetTemplatesType(selectType);

            PageScroller.SetItems(selectItems, selectType);
            PageScroller.ShowPage(0);
            UpdateContent();
            foreach (var prefab in SceneOption.instance.panelShop.NpcPrefabs)
            {
                prefab.Hide();
            }
        }

        public void BuyItem(ShopTemplate template)
        {
            // The place is set before Buy, so the purchase, and the AddCurrency call in
            // BuyItemListener that reads MyIAP.GetPlace, are attributed to the shop.
            MyIAP.SetPlace("Shop");
            MyIAP.instance.Buy(template.name);
        }

        PanelShopSlotTemplate GetChild(int i)
        {
            while (i >= childObject.Count)
            {
                GameObject newTemplate = Instantiate(panelTemplateRectTransform.gameObject);
                RectTransform rect = newTemplate.GetComponent<RectTransform>();
                newTemplate.SetActive(true);
                newTemplate.name = "Item_" + i;
                rect.SetParent(panelContentRectTransform);
                newTemplate.transform.localScale = Vector3.one;
                PanelShopSlotTemplate comp = newTemplate.GetComponent<PanelShopSlotTemplate>();
                childObject.Add(comp);
            }
            return childObject[i];
        }

        public bool CheckIndicatorShopType(ShopItemType shopItemType)
        {
            // Only templates of the given type that are paid by watching ads count.
            var validShop = Array.FindAll(ParseObjects.instance.shop.Templates,
                (itm) =>
               itm.type == shopItemType && itm.currency == Currency.ADS);
            var timeUtc = MyNetworkTime.Instance.GetTimeUTC();
            foreach (var shopTemplate in validShop)
            {
                var buyed = ParseObjects.instance.PurchasesSave.Items.Find(
                    (itm) => itm.name == shopTemplate.name);
                // A template is available when it was never bought, or when its time in minutes
                // has passed since the recorded purchase, measured against network UTC. Bought at
                // minute 0 with a time of 30, it is available again after minute 30. The first
                // available template returns true; with none, or an empty list, the result is
                // false.
                if (buyed == null)
                {
                    return true;
                }
                if (buyed.dateTime.AddMinutes(shopTemplate.time) < timeUtc)
                {
                    return true;
                }
            }
            return false;
        }

        void Update()
        {
            if (needUpdate)
            {
                needUpdate = false;
                UpdateContent();
            }
        }
    }
}
