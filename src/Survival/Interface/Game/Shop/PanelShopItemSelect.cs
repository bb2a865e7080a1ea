using System.Collections.Generic;
using System.Linq;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    /// <summary>
    /// The item section of the shop: the section's templates and the one selected, with its icon,
    /// name and price (under the active sale).
    /// </summary>
    public class PanelShopItemSelect : MonoBehaviour
    {
        public Image imgIcon;
        public Text textName;
        public Text textCost;
        public Image imgCost;
        // The section's templates, one numbered line each.
        public Text textList;
        // The not-enough-currency popup.
        public GoToShop goToShop;

        private List<ShopTemplate> _templates = new List<ShopTemplate>();
        private ShopTemplate _selected;

        /// <summary>
        /// Shows one template as the selected item.
        /// </summary>
        public void Set(ShopTemplate template)
        {
            _selected = template;
            if (template == null)
            {
                imgIcon.sprite = null;
                textName.text = string.Empty;
                textCost.text = string.Empty;
                imgCost.sprite = null;
                return;
            }
            int cost;
            int extraAmount;
            SalesChecker.Instance.GetCurrentCostAmount(template, out cost, out extraAmount);
            imgIcon.sprite = template.GetShopIcon();
            textName.text = Localization.GetText(template.properties.name);
            textCost.text = template.currency == Currency.ADS ? AdCostText(template) : cost.ToString();
            imgCost.sprite = MyLoad.GetIcon(template.currency);
        }

        /// <summary>
        /// Fills the section with these templates and selects the first.
        /// </summary>
        public void Set(List<ShopTemplate> templates)
        {
            _templates = templates ?? new List<ShopTemplate>();
            textList.text = string.Join("\n",
                _templates.Select((t, i) => (i + 1) + ". " + Localization.GetText(t.properties.name)));
            Set(_templates.Count > 0 ? _templates[0] : null);
        }

        /// <summary>
        /// A tap on entry index (0-based) of the list.
        /// </summary>
        public void Select(int index)
        {
            if (index >= 0 && index < _templates.Count)
            {
                Set(_templates[index]);
            }
        }

        /// <summary>
        /// The buy button (nothing in an empty section): short of gold or sapphires for the (sale) price, the not-enough popup
        /// opens; else the shop buys the selected item.
        /// </summary>
        public void Buy()
        {
            if (_selected == null || !CheckActive(_selected))
            {
                return;
            }
            int cost;
            int extraAmount;
            SalesChecker.Instance.GetCurrentCostAmount(_selected, out cost, out extraAmount);
            if ((_selected.currency == Currency.GOLD || _selected.currency == Currency.SAPPHIRE) &&
                Balance.Get(_selected.currency) < cost)
            {
                goToShop.PanelShow(_selected.currency);
                return;
            }
            SceneOption.instance.panelShop.BuyItem(_selected, "Shop");
        }

        /// <summary>
        /// While an ad-priced entry's cooldown runs, its time left counts down; then it is free again.
        /// </summary>
        private void Update()
        {
            if (_selected != null && _selected.currency == Currency.ADS)
            {
                textCost.text = AdCostText(_selected);
            }
        }

        // False while the cooldown after the template's last ad claim runs.
        private static bool CheckActive(ShopTemplate template)
        {
            return template.currency != Currency.ADS || Save.SavePurchases.CheckActive(template.items[0].name);
        }

        // "Free", or the time left of the cooldown.
        private static string AdCostText(ShopTemplate template)
        {
            if (CheckActive(template))
            {
                return Localization.GetText("#Free");
            }
            var purchase = ParseObjects.instance.PurchasesSave.Items.First(p => p.name == template.name);
            return PanelShopSlotTemplate.TimerFormat(purchase.dateTime.AddMinutes(template.time) - MyNetworkTime.Instance.GetTimeUTC());
        }
    }
}
