using UnityEngine;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// The shop's sale banner: shown only while a sale is active.
    /// </summary>
    public class SalesPanelAddon : MonoBehaviour
    {
        public void Init()
        {
            gameObject.SetActive(ParseObjects.instance.CurrentUserSale.ActiveSale != null);
        }
    }
}
