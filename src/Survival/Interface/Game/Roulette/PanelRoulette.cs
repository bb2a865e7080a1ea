using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Roulette
{
	/// <summary>
	/// The egg gacha window: one PanelRouletteEgg per currency (0 gold, 1 crystal) and the crack
	/// buttons, which stay off while a crack plays.
	/// </summary>
	public class PanelRoulette : MonoBehaviour
	{
		/// <summary>
		/// Egg panels by index: 0 gold, 1 crystal.
		/// </summary>
		public PanelRouletteEgg[] eggs;

		/// <summary>
		/// The crack buttons of every egg.
		/// </summary>
		public Button[] crashButtons;

		/// <summary>
		/// Opens the window on the egg of that index and hides the other eggs.
		/// </summary>
		public void Show(int index)
		{
			gameObject.SetActive(true);
			for (int i = 0; i < eggs.Length; i++)
				eggs[i].gameObject.SetActive(i == index);
		}

		public void SetBtnActive(bool active)
		{
			foreach (var button in crashButtons)
				button.interactable = active;
		}

		/// <summary>
		/// Opens the shop on the page that sells the currency (too little of it to crack).
		/// </summary>
		public void BtnOpenShop(Currency currency)
		{
			gameObject.SetActive(false);
			SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
			SceneOption.instance.panelShop.OpenSpecialOffer(currency == Currency.GOLD ? SpectialOfferType.Gold : SpectialOfferType.Sapphire);
		}
	}
}
