using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The offer panel: lists the offers, shows the selected one and refreshes after a purchase.
	/// </summary>
	public class PanelOfferBuy : MonoBehaviour
	{
		public static PanelOfferBuy Instance;

		private void Awake()
		{
			Instance = this;
		}

		/// <summary>
		/// Opens the panel on the offer with this name.
		/// </summary>
		public void Show(string offerName)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Refreshes the panel after an offer was bought.
		/// </summary>
		public void UpdateBuyOffer()
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Selects the offer with this name (tap on its tile).
		/// </summary>
		public void UpdateSelectedOffer(string offerName)
		{
			throw new System.NotImplementedException();
		}
	}
}
