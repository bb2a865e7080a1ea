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

        public void Init()
        {
            CurrentSale = ParseObjects.instance.CurrentUserSale;
        }

        /// <summary>
        /// The template's price under the active sale and the extra quantity the sale adds.
        /// </summary>
        public void GetCurrentCostAmount(ShopTemplate template, out int cost, out int extraAmount)
        {
            throw new System.NotImplementedException();
        }
    }
}
