namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Access to the player's offers (ParseObjects.CurrentUserOffers): lookup by name, card
	/// rewards and saving.
	/// </summary>
	public class OfferChecker
	{
		private static OfferChecker _instance;

		public static OfferChecker Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new OfferChecker();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The player's offer with this name, or null.
		/// </summary>
		public Offer GetOffer(string name)
		{
			return ParseObjects.instance.CurrentUserOffers.GetOffer(name);
		}

		/// <summary>
		/// The rewards of card interval index of the offer.
		/// </summary>
		public void CheckCard(Offer offer, int index, out ShopTemplateActionsItems[] items,
			out ShopTemplateActionsMoney[] money, out ShopTemplateActionsPet[] pets)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Writes the player's offer state (data/currentOffers.json, with backup).
		/// </summary>
		public void SaveAllOffers()
		{
			CurrentUserOffers.SaveCurrentUserOffers(ParseObjects.instance.CurrentUserOffers);
		}
	}
}
