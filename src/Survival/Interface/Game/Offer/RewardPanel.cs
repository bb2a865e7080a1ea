using System.Collections.Generic;
using Survival.Incendent;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Shows the rewards of a purchase, an offer, a gacha or a chest, and grants them.
	/// </summary>
	public class RewardPanel : MonoBehaviour
	{
		public static RewardPanel Instance;

		// The window; the component's own object stays active so that Instance is set on load.
		public GameObject panel;
		// One line per reward: name and amount.
		public Text textRewards;

		private void Awake()
		{
			Instance = this;
		}

		/// <summary>
		/// Grants the rewards at once (BuyHelper.Buy, null lists skipped) and opens the window
		/// listing them.
		/// </summary>
		public void Show(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
			ShopTemplateActionsPet[] pets, Currency currency, ActionEntityWhereFrom from)
		{
			BuyHelper.Buy(items, money, pets, currency, from);
			textRewards.text = Describe(items, money, pets);
			panel.SetActive(true);
		}

		/// <summary>
		/// One line per reward (null lists skipped): the localized name and the amount.
		/// </summary>
		public static string Describe(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
			ShopTemplateActionsPet[] pets)
		{
			var lines = new List<string>();
			foreach (var item in items ?? new ShopTemplateActionsItems[0])
			{
				lines.Add(item.itemInfo.GetNameLocalization() + " x" + item.amount);
			}
			foreach (var coins in money ?? new ShopTemplateActionsMoney[0])
			{
				lines.Add(Balance.GetNameLocalization(coins.currency) + " x" + coins.amount);
			}
			foreach (var pet in pets ?? new ShopTemplateActionsPet[0])
			{
				lines.Add(ParseObjects.instance.npcs.GetTemplateByName(pet.name).GetNameLocalization());
			}
			return string.Join("\n", lines);
		}

		/// <summary>
		/// The window's close button.
		/// </summary>
		public void Close()
		{
			panel.SetActive(false);
		}
	}
}
