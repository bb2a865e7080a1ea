/*
 * Shows a menu offer for the "pixelarkmode" product. Update polls the store module until a
 * localized price exists and shows a loading text meanwhile. BuyOffer starts the purchase. The
 * purchase-event listener, added in Start and removed in OnDestroy, grants the reward and closes
 * the panel.
 */
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Menu
{
    public class MenuOffer : MonoBehaviour
    {
        [SerializeField] private Text OfferCost;

        /// <summary>
        /// Set once a price string arrives, which stops the per-frame polling.
        /// </summary>
        private bool isInit;

        void Start()
        {
            Events.instance.AddListener<EventBuyItem>(BuyItemListener);
        }

        private void OnDestroy()
        {
            Events.instance.RemoveListener<EventBuyItem>(BuyItemListener);
        }

        public void BuyOffer()
        {
            MyIAP.instance.Buy("pixelarkmode");
        }

        private void BuyItemListener(EventBuyItem arg)
        {
            // The listener receives every purchase event, so events for other products are
            // ignored.
            if (arg.name != "pixelarkmode") return;
            Balance.pixelMod = true;
       
            // A fixed reward is granted: one item, two currency amounts and one pet. It is shown
            // with the REAL currency and an offer source naming the product.
            ShopTemplateActionsItems[] items = new ShopTemplateActionsItems[1];
            ShopTemplateActionsMoney[] money = new ShopTemplateActionsMoney[2];
            ShopTemplateActionsPet[] pets = new ShopTemplateActionsPet[1];
            items[0] = new ShopTemplateActionsItems("Crystall_Sword");
            money[0] = new ShopTemplateActionsMoney("Gold", Currency.GOLD, 1000);
            money[1] = new ShopTemplateActionsMoney("Crystall_egg", Currency.SAPPHIRE, 300);
            pets[0] =  new ShopTemplateActionsPet("Lion", NPCColorEnum.NORMAL);
            RewardPanel.Instance.Show (items, money, pets, global::Currency.REAL,
                new ActionEntityWhereFromOffer(){Name = "pixelarkmode"});
            MyAnalytics.BuyInapp("pixelarkmode");
            MyAnalytics.AppsFlyerLogPurchases(MyIAP.instance.GetInfo("pixelarkmode"), "Menu", "pixelarkmode");
            CloseOffer();
        }

        public void CloseOffer()
        {
            gameObject.SetActive(false);
        }

        private void Update()
        {
            if (!isInit)
            {
                string value = MyIAP.instance.GetLocalizedPriceString("pixelarkmode");
                if (!string.IsNullOrEmpty(value))
                {
                    isInit = true;
                    OfferCost.text = value;
                }
                else
                {
                    OfferCost.text = Localization.GetText("#Loading");
                }
            }
        }
    }
}
