/*
 * Defines the offer data model, which is read and written both as JSON through Newtonsoft
 * attributes and as XML through XmlSerializer attributes. CurrentUserOffers holds a player's offer
 * state: it is loaded from and saved to the persistent data folder and answers lookups by offer
 * name. Offer.UpdateOfferVersion merges a catalogue offer into a stored one while keeping the
 * player's own counters and times. GoToShop sends the player from a not-enough-currency message to
 * the matching shop tab. OfferBox is one reactive tile in the offer scroll.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// XmlInclude lets XmlSerializer read and write these subclasses wherever a field is typed as
	/// the abstract Offer, such as the Offer[] arrays in CurrentUserOffers.
	/// </summary>
	[XmlInclude(typeof(TimedOffer))]
	[XmlInclude(typeof(AutoOffer))]
	public abstract class Offer
	{
		[JsonProperty("interface")]
		[XmlElement("interface")]
		public InterfaceParams InterfaceParams;

		[JsonProperty("name")]
		[XmlAttribute("name")]
		public string Name;

		[JsonProperty("one_buy")]
		[XmlAttribute("one_buy")]
		public bool OneBuy;

		[JsonProperty("one_vision")]
		[XmlAttribute("one_vision")]
		public bool OneVision;

		[JsonProperty("weight")]
		[XmlAttribute("weight")]
		public float Weight;

		[JsonProperty("cost_old")]
		[XmlAttribute("cost_old")]
		public float OldCost;

		[JsonProperty("active_now")]
		[XmlAttribute("active_now")]
		public bool ActiveNow;

		[JsonProperty("currency")]
		[XmlAttribute("currency")]
		public Currency Currency;

		[JsonProperty("cost")]
		[XmlAttribute("cost")]
		public float Cost;

		[JsonProperty("isnoads")]
		[XmlAttribute("isnoads")]
		public bool IsNoAds;

		/// <summary>
		/// Nullable, so an offer with no sort value stays distinguishable from sort 0.
		/// </summary>
		[JsonProperty("sort")]
		[XmlAttribute("sort")]
		public int? Sort;

		[JsonProperty("period")]
		[XmlElement("period")]
		public AdsProperty AdsProperty;

		[JsonProperty("valuable")]
		[XmlElement("valuable")]
		public RewardCollection ValuableRewards;

		[JsonProperty("simple")]
		[XmlElement("simple")]
		public RewardCollection SimpleRewards;

		[JsonProperty("times")]
		[XmlElement("times")]
		public OfferTimeParams TimeParams;

		[JsonProperty("card")]
		[XmlElement("card")]
		public Card Card;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor on each type it creates.
        /// </summary>
        protected Offer()
        {
        }

	    /// <summary>
	    /// Copies the catalogue-defined values from the incoming offer onto this stored offer. It
	    /// leaves Name, OneBuy, OneVision, ActiveNow and IsNoAds unchanged. Player-side ad values
	    /// (CurrentCount, SetTime, ResetTime, DelayStop) and the actual start time come from the
	    /// incoming offer only when this offer had no such block yet.
	    /// </summary>
	    public void UpdateOfferVersion(Offer offer)
	    {
	        InterfaceParams = offer.InterfaceParams;
	        if (offer.InterfaceParams != null && InterfaceParams == null)
	        {
	            InterfaceParams = new InterfaceParams();
	        }
	        if (InterfaceParams != null)
	        {
	            InterfaceParams.ImagePath = offer.InterfaceParams.ImagePath;
	            InterfaceParams.AwardsUi = offer.InterfaceParams.AwardsUi;
	            InterfaceParams.OfferText = offer.InterfaceParams.OfferText;
	            InterfaceParams.InterfaceVariant = offer.InterfaceParams.InterfaceVariant;
	        }
            
	        // Card and both reward collections are reference types, so after this the two offers
	        // share the same objects.
	        Card = offer.Card;


            Weight = offer.Weight;
	        OldCost = offer.OldCost;
	        Currency = offer.Currency;
	        Cost = offer.Cost;
	        Sort = offer.Sort;


	        // A fresh ad block starts its current count at the full count, e.g. Count 3 gives
	        // CurrentCount 3.
	        if (offer.AdsProperty != null && AdsProperty == null)
	        {
	            AdsProperty = new AdsProperty();

                AdsProperty.CurrentCount = offer.AdsProperty.Count;
                AdsProperty.SetTime = offer.AdsProperty.SetTime;
                AdsProperty.ResetTime = offer.AdsProperty.ResetTime;
                AdsProperty.DelayStop = offer.AdsProperty.DelayStop;
            }
	        if (AdsProperty != null && offer.AdsProperty != null)
	        {
                // An incoming offer lacking "period" leaves the stored ad values as they are.
                AdsProperty.Count = offer.AdsProperty.Count;
                AdsProperty.Delay = offer.AdsProperty.Delay;
                AdsProperty.Period = offer.AdsProperty.Period;
            }
	        

	        ValuableRewards = offer.ValuableRewards;
	        SimpleRewards = offer.SimpleRewards;

            // ActualStartTime is copied only when the times block is first created; later updates
            // keep the stored value.
            if (offer.TimeParams != null && TimeParams == null)
            {
                TimeParams = new OfferTimeParams();
                TimeParams.ActualStartTime = offer.TimeParams.ActualStartTime;
            }
	        if (TimeParams != null && offer.TimeParams != null)
	        {
                
                // Likewise an incoming offer with no "times" leaves the stored times.
                TimeParams.AfterStart = offer.TimeParams.AfterStart;
                TimeParams.EndTime = offer.TimeParams.EndTime;
                TimeParams.StartTime = offer.TimeParams.StartTime;
                TimeParams.Duration = offer.TimeParams.Duration;
	        }
	    }
	}

	public sealed class AutoOffer : Offer
	{
	    
		

	}

    
	public class Card
	{
		[JsonProperty("interval")]
		[XmlAttribute("interval")]
		public float IntervalDuration;

		[JsonProperty("quantity")]
		[XmlAttribute("quantity")]
		public int? Quantity;

		[JsonProperty("card_start")]
		[XmlAttribute("card_start")]
		public DateTime CardStart;

		[JsonProperty("add_item")]
		[XmlElement("add_item")]
		public ShopTemplateActionsItems[] Items = new ShopTemplateActionsItems[0];

		[JsonProperty("add_money")]
		[XmlElement("add_money")]
		public ShopTemplateActionsMoney[] Money = new ShopTemplateActionsMoney[0];

		[JsonProperty("add_pet")]
		[XmlElement("add_pet")]
		public ShopTemplateActionsPet[] Pet = new ShopTemplateActionsPet[0];

		/// <summary>
		/// Intervals of the card that have already been claimed.
		/// </summary>
		[JsonProperty("claimed_intervals")]
		[XmlArray("claimed_intervals")]
		public List<int> ClaimedIntervals;
	}

	/// <summary>
	/// Per-player offer state. It is saved as one JSON file per quality folder and compared with
	/// the catalogue by Version.
	/// </summary>
	[Serializable]
    public class CurrentUserOffers
    {
		[JsonProperty("version")]
        [XmlAttribute("version")]
        public int Version;

		[JsonProperty("first_launch")]
		[XmlElement("first_launch")]
		public DateTime FirstLaunch = DateTime.MinValue;

		[JsonProperty("buyed_offers")]
		[XmlArray("buyed_offers")]
		public Offer[] BuyedOffers;

		[JsonProperty("looked_offers")]
		[XmlArray("looked_offers")]
		public Offer[] LookedOffers;

		[JsonProperty("active_auto_offers")]
		[XmlArray("active_auto_offers")]
		public AutoOffer[] ActiveAutoOffers;

		[JsonProperty("current_offers")]
		[XmlArray("current_offers")]
		public TimedOffer[] CurrentTimedOffers;

		[JsonProperty("current_subscriptions")]
		[XmlArray("current_subscriptions")]
		public Subscription[] CurrentSubscriptions;

		[JsonProperty("cached_timed_offers")]
		[XmlArray("cached_timed_offers")]
		public TimedOffer[] CachedTimedOffers;

		[JsonProperty("auto_offers")]
		[XmlArray("auto_offers")]
		public IndividualOffersCollection[] CachedAutoOfferLists;

		[JsonProperty("cached_subscriptions")]
		[XmlArray("cached_subscriptions")]
		public Subscription[] CachedSubscriptions;

		[JsonProperty("expired_offers")]
		[XmlArray("expired_offers")]
		public Offer[] ExpiredOffers;

        /// <summary>
        /// Writes a state with four empty arrays; the other arrays stay null on the object that is
        /// saved.
        /// </summary>
        protected static void NewTestCollections(string path)
        {
            var emptyOffers = new CurrentUserOffers
            {
                BuyedOffers = new Offer[0],
                LookedOffers = new Offer[0],
                ActiveAutoOffers = new AutoOffer[0],
                ExpiredOffers = new Offer[0]
            };
            JsonPersistentHelper.Save(path, emptyOffers, false);
        }

        /// <summary>
        /// Makes sure the data folder exists. CheckCurrentAndOld overwrites fullPath through its
        /// out parameter with the file to use. When it returns false, an empty state is written to
        /// that path first, so the Load call always has a file to read.
        /// </summary>
        public static CurrentUserOffers LoadFromPersistentData(string path)
        {
			string fullPath = Application.persistentDataPath + "/data" + QualityManager.prefixScene + "/";

			DirectoryInfo path_structure = new DirectoryInfo(fullPath);
			if (!path_structure.Exists)
				path_structure.Create();

			if (!JsonPersistentHelper.CheckCurrentAndOld("data" + QualityManager.prefixScene + "/currentOffers", out fullPath, false))
            {
                NewTestCollections(fullPath);
            }
            return JsonPersistentHelper.Load<CurrentUserOffers>(fullPath, false);
            
        }

        /// <summary>
        /// True when the stored state is older than the catalogue, e.g. version 4 against 5.
        /// </summary>
        public static bool CheckVersion(Survival.Interface.Game.Offer.CurrentUserOffers offers, Survival.Interface.Game.Offer.OffersCollections catalogue)
        {
            return offers.Version < catalogue.Version;
        }

        public static void SaveCurrentUserOffers(CurrentUserOffers offers)
        {
            // Uses the same relative key that LoadFromPersistentData checks, so a saved state is
            // found on the next load.
            JsonPersistentHelper.SaveWithBackup(offers, "data" + QualityManager.prefixScene + "/currentOffers", false);
        }

        /// <summary>
        /// Removes the current file and its Old backup from both the "data" and "data-Low" folders,
        /// whatever the current prefix is.
        /// </summary>
        public static void DeleteCurrentOffers()
        {
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/currentOffers.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data/currentOffersOld.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/currentOffers.json");
            JsonPersistentHelper.Delete(Application.persistentDataPath + "/data-Low/currentOffersOld.json");
        }

        /// <summary>
        /// Gathers cached timed offers, cached subscriptions and every offer in each cached
        /// auto-offer list. Union drops entries that repeat under default equality. Find returns
        /// the first offer with a matching Name, or null if there is none. All three cached arrays
        /// and each list's IndividualAutoOffers must be non-null, because foreach over null throws.
        /// </summary>
        public Survival.Interface.Game.Offer.Offer GetOffer(string name)
        {
            List<Offer> offers = new List<Offer>();
            foreach (var cachedTimedOffer in CachedTimedOffers)
            {
                offers.Add(cachedTimedOffer);
            }
            List<Offer> subscriptions = new List<Offer>();
            foreach (var cachedSubscription in CachedSubscriptions)
            {
                subscriptions.Add(cachedSubscription);
            }
            offers = offers.Union(subscriptions).ToList();
            foreach (var autoOfferList in CachedAutoOfferLists)
            {

                List<Offer> autoOffers = new List<Offer>();
                foreach (var autoOffer in autoOfferList.IndividualAutoOffers)
                {
                    autoOffers.Add(autoOffer);
                }
                offers = offers.Union(autoOffers).ToList();
            }

            return offers.Find(item=>item.Name== name);
        }
    }

	public class GoToShop: MonoBehaviour
	{
		public UnityEngine.UI.Text MsgText;

		public GameObject PanelOffer;

		private Currency _currentCurr;

		/// <summary>
		/// Only GOLD and SAPPHIRE set a message; any other currency leaves the previous text. The
		/// currency is remembered for SwitchToShop.
		/// </summary>
		public void PanelShow(Currency curr)
		{
			_currentCurr = curr;
			switch (curr)
			{
				case Currency.GOLD:
					MsgText.text = Localization.GetText("#NotEnoughGold");
					break;
				case Currency.SAPPHIRE:
					MsgText.text = Localization.GetText("#NotEnoughSapphire");
					break;
			}

			gameObject.SetActive(true);
		}

	    /// <summary>
	    /// The shop tab is selected before the shop group opens, and the analytics call reads
	    /// selectType afterwards, so the logged tab is the one just chosen. A currency other than
	    /// GOLD or SAPPHIRE leaves the tab as it was.
	    /// </summary>
	    public void SwitchToShop()
	    {
	        switch (_currentCurr)
	        {
	            case Currency.GOLD:
	                SceneOption.instance.panelShop.SetSelectType(ShopItemType.GOLD);
	                break;
	            case Currency.SAPPHIRE:
	                SceneOption.instance.panelShop.SetSelectType(ShopItemType.SAPPHIRE);
	                break;
	        }
	        PanelOffer.SetActive(false);
	        gameObject.SetActive(false);
	        SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
	        MyAnalytics.ShopPageView( SceneOption.instance.panelShop.selectType,"OTHER_TAB",SceneOption.instance.panelShop.shopGold.PageScroller._itemType.ToString());
	        
        }

		

		public void PanelHide()
		{
			gameObject.SetActive(false);
			// Rebuilds canvas layouts right away rather than at the end of the frame.
			Canvas.ForceUpdateCanvases();
		}
	}

    public class IndividualOffersCollection
    {
        [JsonProperty("Offer")]
        [XmlElement("Offer")]
        public List<AutoOffer> IndividualAutoOffers;

        [JsonProperty("Down_time_max")]
        [XmlAttribute("Down_time_max")]
        public float DownTimeMax;

		[JsonProperty("Down_time_min")]
		[XmlAttribute("Down_time_min")]
		public float DownTimeMin;

        [JsonProperty("Name")]
        [XmlAttribute("Name")]
        public string Name;

		/// <summary>
		/// Defaults to DateTime.MinValue until a start is assigned.
		/// </summary>
		[JsonProperty("next_start")]
		[XmlAttribute("next_start")]
		public DateTime NextStart = DateTime.MinValue;
	}

    /// <summary>
    /// Collections count as equal when their Names match. A null on either side is never equal,
    /// even when both are null. Equal names give equal hashes, and a null name hashes to 0.
    /// </summary>
    public class IndividualOffersCollectionComparer : IEqualityComparer<IndividualOffersCollection>
    {
        public bool Equals(IndividualOffersCollection x, IndividualOffersCollection y)
        {
            if (x == null || y == null)
                return false;
            return x.Name == y.Name;
        }

        public int GetHashCode(IndividualOffersCollection coll)
        {
            if (ReferenceEquals(coll, null)) return 0;
            return coll.Name == null ? 0 : coll.Name.GetHashCode();
        }
    }

    public class ChainParams
    {
        [JsonProperty("chain")]
        [XmlAttribute("chain")]
        public string ChainName;

        [JsonProperty("time_min")]
        [XmlAttribute("time_min")]
        public float TimeMin;

        [JsonProperty("time_max")]
        [XmlAttribute("time_max")]
        public float TimeMax;

		[JsonProperty("current_chain_time")]
		[XmlAttribute("current_chain_time")]
		public DateTime CurrentChainTime;
	}

    public class InterfaceParams
    {
        [JsonProperty("ui")]
        [XmlAttribute("ui")]

        public string InterfaceVariant;

        [JsonProperty("icon")]
        [XmlAttribute("icon")]
        public string ImagePath;

        [JsonProperty("text")]
        [XmlAttribute("text")]
        public string OfferText;

        [JsonProperty("awards_ui")]
        [XmlAttribute("awards_ui")]
        public AwardInterfaceType AwardsUi;
    }

    public class AdsProperty
    {
		[JsonProperty("period")]
		[XmlAttribute("period")]
        public float Period;

		[JsonProperty("count")]
		[XmlAttribute("count")]
		public float Count;

		[JsonProperty("current_count")]
		[XmlAttribute("current_count")]
		public float CurrentCount;


		[JsonProperty("next_reset")]
		[XmlAttribute("next_reset")]
		public DateTime ResetTime;

		[JsonProperty("set_time")]
		[XmlAttribute("set_time")]
		public DateTime SetTime=DateTime.MinValue;
        
        [JsonProperty("delay")]
        [XmlAttribute("delay")]
        public float Delay;

        [JsonProperty("delay_max")]
        [XmlAttribute("delay_max")]
        public float DelayMax;

        [JsonProperty("delay_stop")]
        [XmlAttribute("delay_stop")]
        public DateTime DelayStop=DateTime.MinValue;

        /// <summary>
        /// True unless the loaded data sets it otherwise.
        /// </summary>
        [JsonProperty("view_offer")]
        [XmlAttribute("view_offer")]
        public bool ViewOffer = true;

    }
    
    /// <summary>
    /// Tile for one offer in an OfferScroll. Start wires the reactive properties: Selected shows
    /// the contour, Looked hides the unseen indicator, ImagePath loads the sprite from "icon/" plus
    /// the path, and a click selects this offer's Name on PanelOfferBuy. The tile adds itself to
    /// the scroll's list in Start and removes itself on destroy, so Scroll and the reactive
    /// properties must be assigned before Start runs.
    /// </summary>
    public class OfferBox : MonoBehaviour
    {
        public UnityEngine.UI.Image OfferImage;
        public UnityEngine.UI.Image ContourImage;
        public int Index;
        public UnityEngine.UI.Image IndicatorGameObject;

        [HideInInspector]
        public UniRx.BoolReactiveProperty Looked;
        [HideInInspector]
        public UniRx.StringReactiveProperty ImagePath;
        [HideInInspector]
        public OfferScroll Scroll;
        public UniRx.BoolReactiveProperty Selected;

        [HideInInspector]
        public string Name;

        private UniRx.Triggers.ObservablePointerClickTrigger _clickTrigger;

        private void Awake()
        {
            // Requires an ObservablePointerClickTrigger on the same GameObject; Start subscribes
            // to it.
            _clickTrigger = GetComponent<UniRx.Triggers.ObservablePointerClickTrigger>();
        }
        void Start()
        {
            this.Selected.Subscribe(x => {
                if (x)
                    ContourImage.gameObject.SetActive(true);
                else
                    ContourImage.gameObject.SetActive(false);
            });
            Looked.Subscribe(x =>
            {
                IndicatorGameObject.enabled = !x;
            });
            ImagePath.Subscribe(x =>
            {
                OfferImage.sprite = MyLoad.sprite("icon/" + x, false);
            });
            _clickTrigger.OnPointerClickAsObservable().Subscribe(x =>
            {
                PanelOfferBuy.Instance.UpdateSelectedOffer(Name);
            });
            
            // Runs after the Selected subscription has already applied the current value, so every
            // tile starts with its contour hidden.
            ContourImage.gameObject.SetActive(false);
            
            Scroll.OfferBoxesList.Add(this);
            
        }
        void OnDestroy()
        {
            Scroll.OfferBoxesList.Remove(this);
        }
    }
}
