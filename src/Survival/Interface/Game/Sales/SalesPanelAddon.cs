using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// The shop's sale banner: shown only while a sale is active, with the sale's name.
    /// </summary>
    public class SalesPanelAddon : MonoBehaviour
    {
        public Text textName;

        public void Init()
        {
            Sale sale = ParseObjects.instance.CurrentUserSale.ActiveSale;
            gameObject.SetActive(sale != null);
            if (sale != null)
            {
                textName.text = Localization.GetText(sale.Name);
            }
        }
    }
}
