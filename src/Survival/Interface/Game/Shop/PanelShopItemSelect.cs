using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    /// <summary>
    /// The item section of the shop: the section's templates and the one selected, with its icon,
    /// name and price.
    /// </summary>
    public class PanelShopItemSelect : MonoBehaviour
    {
        public Image imgIcon;
        public Text textName;
        public Text textCost;
        public Image imgCost;

        /// <summary>
        /// Shows one template as the selected item.
        /// </summary>
        public void Set(ShopTemplate template)
        {
            if (template == null)
            {
                imgIcon.sprite = null;
                textName.text = string.Empty;
                textCost.text = string.Empty;
                imgCost.sprite = null;
                return;
            }
            imgIcon.sprite = template.GetShopIcon();
            textName.text = Localization.GetText(template.properties.name);
            textCost.text = template.cost.ToString();
            imgCost.sprite = MyLoad.GetIcon(template.currency);
        }

        /// <summary>
        /// Fills the section with these templates and selects the first.
        /// </summary>
        public void Set(List<ShopTemplate> templates)
        {
            Set(templates != null && templates.Count > 0 ? templates[0] : null);
        }
    }
}
