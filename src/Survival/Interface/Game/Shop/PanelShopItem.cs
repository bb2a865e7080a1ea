/*
 * Item page of the shop, split into five category sections. Choosing a section highlights its
 * background image and lists the ITEM templates of that category in panelSelectItem. Buy works out
 * the current cost and the sale's extra amount and checks inventory space. It then charges gold or
 * sapphire directly, hands real-money purchases to MyIAP, or plays a video for ad-paid items and
 * grants the reward from that video's callback. A separate reward video adds coins and sapphires.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopItem : MonoBehaviour
    {
        public PanelShop panelShop;
        public GameObject panelInventoryIsFull;
        public GameObject[] Sections;
        public Image[] imgSections;
        public Sprite backDisable;
        public Sprite backEnable;
        public PanelShopItemSelect panelSelectItem;

        private ShopCategory _category;

        /// <summary>
        /// Maps section index to category, and _shopCategoriesToInt below is its inverse. Both must
        /// follow the order of Sections and imgSections.
        /// </summary>
        private Dictionary<int, ShopCategory> _shopIntToCategories = new Dictionary<int, ShopCategory>()
        {
            {0, ShopCategory.Resources},
            {1, ShopCategory.Instruments},
            {2, ShopCategory.Weapons},
            {3, ShopCategory.Clothes},
            {4, ShopCategory.Buildings}
        };

        private Dictionary<ShopCategory, int> _shopCategoriesToInt = new Dictionary<ShopCategory, int>()
        {
            {ShopCategory.Resources, 0},
            {ShopCategory.Instruments, 1},
            {ShopCategory.Weapons, 2},
            {ShopCategory.Clothes, 3},
            {ShopCategory.Buildings, 4}
        };


        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public GameObject btnAddCoin;

        public void OnDisable()
        {
            panelSelectItem.imgIcon.sprite = null;
        }

        public void PanelInventoryIsFullShow()
        {
            panelInventoryIsFull.SetActive(true);
        }

        public void PanelInventoryIsFullHide()
        {
            panelInventoryIsFull.SetActive(false);
        }

        public void SetSelectType(int sectionNumber)
        {
            // Indexes at or above Sections.Length are ignored. Valid ones also need a matching
            // image and a dictionary entry (0–4).
            if (sectionNumber < Sections.Length)
            {
                foreach (var ima in imgSections)
                {
                    ima.sprite = backDisable;
                }
                    imgSections[sectionNumber].sprite = backEnable;

                    _category = _shopIntToCategories[sectionNumber];
                    SetChild();
                
            }
        }

        public void SetSelectType(ShopCategory category)
        {
            foreach (var ima in imgSections)
            {
                ima.sprite = backDisable;
            }
            // A category missing from the dictionary makes the indexer throw KeyNotFoundException.
            var index = _shopCategoriesToInt[category];
            imgSections[index].sprite = backEnable;

            _category = category;
            SetChild();
        }

        public void SelectItem(ShopTemplate shopTemplate)
        {
            SetSelectType(shopTemplate.Category);
            panelSelectItem.Set(shopTemplate);
        }

        public void AddCoin()
        {
            // AddMoney is passed as the video callback.
            CytarenSdk.PlayVideo(AddMoney);
        }

        public void AddMoney()
        {
            // Each completed video adds 1000 gold and 100 crystalEgg.
            Balance.golds += 1000;
            Balance.crystalEgg += 100;
        }



        public bool CheckAddItem(ShopTemplate shopTemplate, int addAmount)
        {
            // Each item's amount plus addAmount must fit in the player's inventory. The first item
            // that does not fit returns false, and a template with no items passes.
            for (int i = 0; i < shopTemplate.items.Length; i++)
            {
                string name = shopTemplate.items[i].name;
                int amount = shopTemplate.items[i].amount+addAmount;
                if (!MyPlayer.instance.CheckAddItem(name, amount))
                {
                    return false;
                }
            }
            return true;
        }

        public void Buy(ShopTemplate template, string place)
        {
            int cost;
            int extraAmount;

            // Cost and extraAmount come from the current sale. The extra is added to every item,
            // both in the space check and in the granted items.
            SalesChecker.Instance.GetCurrentCostAmount(template, out cost, out extraAmount);
            
            if (!CheckAddItem(template, extraAmount))
            {
                PanelInventoryIsFullShow();                
                return;
            }
            // The sale's extra amount is granted on copies of the entries, so the template stays as it is.
            var items = template.items.Select(i => new ShopTemplateActionsItems(i.name) {amount = i.amount + extraAmount}).ToArray();

            MyAnalytics.ResourceSelect(template);
            // Recorded before the currency branch, so PanelShop.OnAdsShow has a template to
            // reward.
            panelShop.SelectedShopTemplate = template;
            switch (template.currency)
            {
                case Currency.GOLD:
                        // Too little gold returns without a message. The reward is computed before
                        // the balance is reduced.
                        if (Balance.golds < cost)
                            return;
                        var goldReward = EssencesBonusManager.Instance.CheckForBonus(items, template.money, template.pet, EssenceSourceEnum.shop);
                        Balance.golds -= cost;

                        MyAnalytics.ResourceBuy(template, place);
                        MyAnalytics.SpendCurrency(template.currency, cost, "Shop",
                            template.name);

                        RewardPanel.Instance.Show(goldReward.items, goldReward.money, goldReward.pet,
                            Currency.GOLD, new Incendent.ActionEntityWhereFromShop());
                    break;
                case Currency.SAPPHIRE:
                        // Same flow as gold, charged from crystalEgg.
                        if (Balance.crystalEgg < cost)
                            return;
                        var sapphireReward = EssencesBonusManager.Instance.CheckForBonus(items, template.money, template.pet, EssenceSourceEnum.shop);
                        Balance.crystalEgg -= cost;

                        MyAnalytics.ResourceBuy(template, place);
                        MyAnalytics.SpendCurrency(template.currency, cost, "Shop",
                            template.name);

                        RewardPanel.Instance.Show(sapphireReward.items, sapphireReward.money, sapphireReward.pet,
                            Currency.SAPPHIRE, new Incendent.ActionEntityWhereFromShop());
                    break;
                case Currency.REAL:
                    // No reward is shown here; PanelShopGold.BuyItemListener grants the rewards
                    // for purchase events.
                    MyIAP.SetPlace("Shop");
                    MyIAP.instance.Buy(template.name);
                    break;
                case Currency.ADS:
                        // The template and the extra-adjusted items are kept in fields for the
                        // video callback, and a second ad purchase before it runs replaces them.
                        curTemplate = template;
                        curItems = items;
                        CytarenSdk.PlayVideo(Panduanguanggao);
                    break;
            }
        }
        ShopTemplate curTemplate;
        ShopTemplateActionsItems[] curItems;
        public void Panduanguanggao()
        {
            // Video callback for ad-paid items. It shows the stored items with the template's
            // money and pet, then records the purchase.
            ShopTemplate template = curTemplate;
            var reward = EssencesBonusManager.Instance.CheckForBonus(
                curItems, template.money, template.pet, EssenceSourceEnum.shop);

            RewardPanel.Instance.Show(reward.items, reward.money,
                reward.pet, Currency.ADS,
                new Incendent.ActionEntityWhereFromShop());
            Save.SavePurchases.AddPurchase(template);
        }

        void OnEnable()
        {
            btnAddCoin.gameObject.SetActive(true);
            // Every enable starts on section 0.
            SetSelectType(0);
        }

        void SetChild()
        {
            // Only ITEM templates of the current category are listed.
            var selectItems = ParseObjects.instance.shop.GetTemplatesType(ShopItemType.ITEM, _category);
            panelSelectItem.Set(selectItems);
        }


        int GetActiveSection()
        {
            for (int i = 0; i < Sections.Length; i++)
                if (Sections[i].activeSelf)
                {
                    return i;
                }
            return 0;
        } 
    }
}
