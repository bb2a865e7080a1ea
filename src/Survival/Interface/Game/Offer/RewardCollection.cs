using Newtonsoft.Json;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// A reward set of an offer ("valuable" or "simple"): items, money and pets, each list
	/// optional.
	/// </summary>
	public class RewardCollection
	{
		[JsonProperty("add_item")]
		public ShopTemplateActionsItems[] Items;

		[JsonProperty("add_money")]
		public ShopTemplateActionsMoney[] Money;

		[JsonProperty("add_pet")]
		public ShopTemplateActionsPet[] Pet;
	}
}
