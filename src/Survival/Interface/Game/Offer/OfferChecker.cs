using System.Collections.Generic;
using System.Linq;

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
		/// Brings the player's offers up to a newer catalogue (data/offer): each catalogue offer
		/// replaces the cached one of its name, which keeps the player's progress
		/// (Offer.UpdateOfferVersion); those marked active_now become the current offers.
		/// </summary>
		public void UpdateOffers()
		{
			CurrentUserOffers offers = ParseObjects.instance.CurrentUserOffers;
			OffersCollections catalogue = ParseObjects.instance.Offers;
			if (!CurrentUserOffers.CheckVersion(offers, catalogue))
			{
				return;
			}
			offers.CachedTimedOffers = Merge(offers.CachedTimedOffers, catalogue.TimedOffers);
			offers.CachedSubscriptions = Merge(offers.CachedSubscriptions, catalogue.Subscriptions);
			offers.CurrentTimedOffers = offers.CachedTimedOffers.Where(o => o.ActiveNow).ToArray();
			offers.CurrentSubscriptions = offers.CachedSubscriptions.Where(o => o.ActiveNow).ToArray();
			offers.Version = catalogue.Version;
			SaveAllOffers();
		}

		private static T[] Merge<T>(T[] cached, T[] catalogue) where T : Offer
		{
			return catalogue.Select(fresh =>
			{
				T old = cached.FirstOrDefault(o => o.Name == fresh.Name);
				if (old == null)
				{
					return fresh;
				}
				old.UpdateOfferVersion(fresh);
				return old;
			}).ToArray();
		}

		/// <summary>
		/// The player's offer with this name, or null.
		/// </summary>
		public Offer GetOffer(string name)
		{
			return ParseObjects.instance.CurrentUserOffers.GetOffer(name);
		}

		/// <summary>
		/// The rewards of card interval index of the offer (empty once claimed or past the card's
		/// Quantity); the interval is marked claimed and saved. Claiming interval 0, at purchase,
		/// starts the card.
		/// </summary>
		public void CheckCard(Offer offer, int index, out ShopTemplateActionsItems[] items,
			out ShopTemplateActionsMoney[] money, out ShopTemplateActionsPet[] pets)
		{
			Card card = offer.Card;
			if (card.ClaimedIntervals == null)
			{
				card.ClaimedIntervals = new List<int>();
			}
			if (card.ClaimedIntervals.Contains(index) || index >= (card.Quantity ?? 1))
			{
				items = new ShopTemplateActionsItems[0];
				money = new ShopTemplateActionsMoney[0];
				pets = new ShopTemplateActionsPet[0];
				return;
			}
			if (index == 0)
			{
				card.CardStart = MyNetworkTime.Instance.GetTimeUTC();
			}
			card.ClaimedIntervals.Add(index);
			items = card.Items;
			money = card.Money;
			pets = card.Pet;
			SaveAllOffers();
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
