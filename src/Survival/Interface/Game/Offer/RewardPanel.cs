using Survival.Incendent;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Shows the rewards of a purchase, an offer, a gacha or a chest, and grants them.
	/// </summary>
	public class RewardPanel : MonoBehaviour
	{
		public static RewardPanel Instance;

		private void Awake()
		{
			Instance = this;
		}

		public void Show(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
			ShopTemplateActionsPet[] pets, Currency currency, ActionEntityWhereFrom from)
		{
			throw new System.NotImplementedException();
		}
	}
}
