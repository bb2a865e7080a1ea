using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The offer panel: lists the offers, shows the selected one and refreshes after a purchase.
	/// It waits hidden; SceneOffer.PanelOffer reaches it before it first opens.
	/// </summary>
	public class PanelOfferBuy : MonoBehaviour
	{
		public static PanelOfferBuy Instance;

		public OfferScroll Scroll;
		// The tile copied into Scroll for each offer.
		public OfferBox BoxTemplate;
		public Image imgOffer;
		public Text textOffer;
		public Text textCost;
		public Text textRewards;

		private string _selected;

		private void Awake()
		{
			Instance = this;
		}

		// The player's current offers: timed offers, subscriptions and auto offers.
		private IEnumerable<Offer> CurrentOffers()
		{
			CurrentUserOffers offers = ParseObjects.instance.CurrentUserOffers;
			return offers.CurrentTimedOffers.Cast<Offer>().Concat(offers.CurrentSubscriptions).Concat(offers.ActiveAutoOffers);
		}

		/// <summary>
		/// Opens the panel with a tile per current offer, on the offer with this name (null: the
		/// first).
		/// </summary>
		public void Show(string offerName)
		{
			gameObject.SetActive(true);
			foreach (OfferBox old in Scroll.OfferBoxesList.ToArray())
			{
				Destroy(old.gameObject);
			}
			Offer[] looked = ParseObjects.instance.CurrentUserOffers.LookedOffers;
			int index = 0;
			foreach (Offer offer in CurrentOffers())
			{
				OfferBox box = Instantiate(BoxTemplate, Scroll.transform);
				box.Index = index++;
				box.Name = offer.Name;
				box.Scroll = Scroll;
				box.Selected = new BoolReactiveProperty(false);
				box.Looked = new BoolReactiveProperty(looked.Any(o => o.Name == offer.Name));
				box.ImagePath = new StringReactiveProperty(offer.InterfaceParams.ImagePath);
				box.gameObject.SetActive(true);
			}
			StartCoroutine(SelectNextFrame(offerName ?? CurrentOffers().Select(o => o.Name).FirstOrDefault()));
		}

		// The tiles join the scroll on their Start, on the next frame.
		private IEnumerator SelectNextFrame(string offerName)
		{
			yield return null;
			UpdateSelectedOffer(offerName);
		}

		/// <summary>
		/// Selects the offer with this name (tap on its tile): its tile is lit and marked looked
		/// (saved), and the panel shows its picture, text, price and rewards. A real-money price
		/// shows "#ShopNotWork" while the store has no product.
		/// </summary>
		public void UpdateSelectedOffer(string offerName)
		{
			_selected = offerName;
			Offer offer = OfferChecker.Instance.GetOffer(offerName);
			if (offer == null)
			{
				return;
			}
			CurrentUserOffers offers = ParseObjects.instance.CurrentUserOffers;
			if (!offers.LookedOffers.Any(o => o.Name == offerName))
			{
				offers.LookedOffers = offers.LookedOffers.Concat(new[] { offer }).ToArray();
				OfferChecker.Instance.SaveAllOffers();
			}
			foreach (OfferBox box in Scroll.OfferBoxesList)
			{
				box.Selected.Value = box.Name == offerName;
				box.Looked.Value = box.Looked.Value || box.Name == offerName;
			}

			imgOffer.sprite = MyLoad.sprite("icon/" + offer.InterfaceParams.ImagePath, false);
			textOffer.text = Localization.GetText(offer.InterfaceParams.OfferText);
			if (offer.Currency != Currency.REAL)
			{
				textCost.text = offer.Cost.ToString();
			}
			else if (MyIAP.instance.GetProductIsInit(offer.Name))
			{
				textCost.text = MyIAP.instance.GetLocalizedPriceString(offer.Name);
			}
			else
			{
				textCost.text = Localization.GetText("#ShopNotWork");
			}
			// A card grants its rewards once per interval; the others grant their valuable set.
			textRewards.text = offer.Card != null
				? RewardPanel.Describe(offer.Card.Items, offer.Card.Money, offer.Card.Pet)
				: RewardPanel.Describe(offer.ValuableRewards.Items, offer.ValuableRewards.Money, offer.ValuableRewards.Pet);
		}

		/// <summary>
		/// Refreshes the panel after the selected offer was bought: it joins the bought offers and,
		/// if it sells once, leaves the current ones.
		/// </summary>
		public void UpdateBuyOffer()
		{
			Offer offer = OfferChecker.Instance.GetOffer(_selected);
			CurrentUserOffers offers = ParseObjects.instance.CurrentUserOffers;
			offers.BuyedOffers = offers.BuyedOffers.Concat(new[] { offer }).ToArray();
			if (offer.OneBuy)
			{
				offers.CurrentTimedOffers = offers.CurrentTimedOffers.Where(o => o.Name != offer.Name).ToArray();
				offers.CurrentSubscriptions = offers.CurrentSubscriptions.Where(o => o.Name != offer.Name).ToArray();
			}
			OfferChecker.Instance.SaveAllOffers();
			if (gameObject.activeSelf)
			{
				Show(null);
			}
		}

		/// <summary>
		/// The close button: the window and the offer canvas go, the game's controls come back.
		/// </summary>
		public void Close()
		{
			gameObject.SetActive(false);
			CanvasSwitcher.SwitchOffCanvas(transform.root.GetComponent<Canvas>());
		}
	}
}
