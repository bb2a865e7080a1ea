/*
 * Top-level shop panel that switches between the item page (PanelShopItem) and the currency and
 * special page (PanelShopGold) according to a ShopItemType. It picks which special offer to
 * suggest and opens a given item or offer. It also starts coin videos and purchase restores, and
 * grants the reward for SelectedShopTemplate once an ad has played. Availability of ad-paid gold
 * and sapphire packs is worked out through PanelShopGold.CheckIndicatorShopType. Enabling the
 * panel rebuilds the child page; disabling it logs the exit, clears the shop data and resets the
 * first-open flag.
 */
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using System.Collections.Generic;
using UnityEngine;
namespace Survival.Interface.Game.Shop
{
    public class PanelShop : MonoBehaviour
    {
        public PanelShopGold shopGold;
        public PanelShopItem shopItem;

        public ShopItemType selectType;
        public SalesPanelAddon SalesAddon;
        public string AdsCategory = "Shop";

        public string ShopCategory = "Shop";
        public ShopTemplate SelectedShopTemplate;
        public List<PetUIModel> NpcPrefabs = new List<PetUIModel >();
        public GameObject RestoreButton;
        /// <summary>
        /// Set by CheckShopIndicator for ad-paid gold packs; _sapphireIndicator below holds the
        /// same for sapphire.
        /// </summary>
        private bool _goldIndicator;

        private bool _sapphireIndicator;
        /// <summary>
        /// True once SetSelectType() has built the child page since the last enable; OnDisable
        /// resets it.
        /// </summary>
        private bool _tapShopOpened;

        void OnEnable()
        {
            // The restore-purchases button is turned on only for the iOS market; it is not turned
            // off here for other markets.
            if (BuildSettings.Market == TargetMarket.IOS)
            {
                RestoreButton.SetActive(true);
            }
            SetSelectType();
            CheckShopIndicator();
            UpdateIndicators();
        }

        public void UpdateIndicators()
        {
        }

        public bool CheckShopIndicator()
        {
            _goldIndicator = shopGold.CheckIndicatorShopType(ShopItemType.GOLD);
            _sapphireIndicator = shopGold.CheckIndicatorShopType(ShopItemType.SAPPHIRE);
            // Both checks run before the OR, so both fields stay current even when the first is
            // true.
            return _goldIndicator || _sapphireIndicator;
        }

        public SpectialOfferType CheckSpecialOffer()
        {
            // Priority order is: an available sapphire ad pack first, then the axe or pickaxe when
            // the player lacks that weapon and its purchase is active, then gold, else None.
            if (shopGold.CheckIndicatorShopType(ShopItemType.SAPPHIRE))
            {
                return SpectialOfferType.Sapphire;
            }
            if (MyPlayer.instance.items.GetItemType(WeaponType.Axe) == null &&
                Survival.Save.SavePurchases.CheckActive("Primal_Axe"))
            {
                return SpectialOfferType.Axe;
            }
            if (MyPlayer.instance.items.GetItemType(WeaponType.Pickaxe) == null &&
                Survival.Save.SavePurchases.CheckActive("Primal_Pickaxe"))
            {
                return SpectialOfferType.PickAxe;
            }
            if (shopGold.CheckIndicatorShopType(ShopItemType.GOLD))
            {
                return SpectialOfferType.Gold;
            }
            return SpectialOfferType.None;
        }

        public void OpenSpecialOffer(SpectialOfferType offerType)
        {
            // None, and any type not listed, leaves the shop as it is.
            switch (offerType)
            {
                case SpectialOfferType.Sapphire:
                    SetSelectType(ShopItemType.SAPPHIRE);
                    break;
                case SpectialOfferType.Gold:
                    SetSelectType(ShopItemType.GOLD);
                    break;
                case SpectialOfferType.Axe:
                    SelectItem(ParseObjects.instance.items.GetTemplate("Primal_Axe"));
                    break;
                case SpectialOfferType.PickAxe:
                    SelectItem(ParseObjects.instance.items.GetTemplate("Primal_Pickaxe"));
                    break;
                case SpectialOfferType.Special:
                    SetSelectType(ShopItemType.SPECIAL);
                    break;
            }


        }

        void OnDisable()
        {
            // Cleared so the next SetSelectType() after re-enabling rebuilds the child page even
            // if the type has not changed.
            _tapShopOpened = false;
            MyAnalytics.ShopExit(selectType);
            ParseObjects.instance.ClearShop();
        }

        public void SetSelectType()
        {
            int active = GetActiveToggle();
            var oldType = selectType;
            // Tab index 0–3 maps to ITEM, GOLD, SAPPHIRE and SPECIAL; any other index keeps the
            // previous type.
            switch (active)
            {
                case 0:
                    selectType = ShopItemType.ITEM;
                    break;
                case 1:
                    selectType = ShopItemType.GOLD;
                    break;
                case 2:
                    selectType = ShopItemType.SAPPHIRE;
                    break;
                case 3:
                    selectType = ShopItemType.SPECIAL;
                    break;
                default:
                    break;
            }
            // The child page is rebuilt on the first call since the panel was enabled, or when the
            // type changed, not on every call.
            if (!_tapShopOpened || (oldType != selectType))
            {
                SetChild();
                _tapShopOpened = true;
            }
        }

        public void SetSelectType(ShopItemType type)
        {
            // Unlike the parameterless overload, this always rebuilds the child page.
            selectType = type;
            SetChild();
        }

        public void SelectItem(ItemTemplate template)
        {
            SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
            // The shop entry is looked up by the item's name and handed to the item page after
            // switching to ITEM, which makes that page visible.
            var shopTemplate = ParseObjects.instance.shop.GetTemplateWithItem(template.itemName);
            SetSelectType(ShopItemType.ITEM);
            shopItem.SelectItem(shopTemplate);

            MyAnalytics.ShopPageView(SceneOption.instance.panelShop.selectType, "OTHER_TAB",
                SceneOption.instance.panelShop.shopGold.PageScroller._itemType.ToString());
        }

        void SetChild()
        {
            // ITEM shows the item page. Every other type goes to the gold page, which loads
            // templates of that type.
            if (selectType == ShopItemType.ITEM)
            {
                shopItem.Show();
                shopGold.Hide();
            }
            else
            {
                shopGold.Show(selectType);
                shopItem.Hide();

            }
        }

        /// <summary>
        /// Возвращает номер активной вкладки
        /// </summary>
        int GetActiveToggle()
        {
            return 0;
        }

        public void BuyItem(ShopTemplate template, string place)
        {
            shopItem.Buy(template, place);
        }

        public void AddGold()
        {
            // Plays a reward video through the item page; the coins are added by its callback, not
            // here.
            shopItem.AddCoin();
            // Switches the options view to the shop tab.
            SceneOption.instance.panelOption.ChangeToggle((int)OptionTabs.Shop);
            MyAnalytics.ShopPageView(SceneOption.instance.panelShop.selectType, "NEED_MONEY",
                SceneOption.instance.panelShop.shopGold.PageScroller._itemType.ToString());
        }

        public void OnAdsShow()
        {
            // SelectedShopTemplate is set by PanelShopItem.Buy; without one there is nothing to
            // reward.
            if (SelectedShopTemplate == null)
            {
                return;
            }
            SceneController.instance.panelInteraction.UpdateIndicator();
            MyAnalytics.ShopAds(AdsCategory, ShopCategory, SelectedShopTemplate.name);
            MyAnalytics.AddCurrency(SelectedShopTemplate.money, "ADS");
            RewardPanel.Instance.Show(SelectedShopTemplate.items, SelectedShopTemplate.money,
                SelectedShopTemplate.pet, Currency.ADS, new Incendent.ActionEntityWhereFromShop());
        }

        public void RestorePurchase()
        {
            MyIAP.instance.RestorePurchase();
        }

    }
}
