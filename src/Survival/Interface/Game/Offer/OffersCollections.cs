using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
    /// <summary>
    /// The offer catalogue, read from the text asset "data/offer": timed offers and
    /// subscriptions. A Version above the player's saved one means the catalogue changed.
    /// </summary>
    public class OffersCollections
    {
        [JsonProperty("version")]
        public int Version;

        [JsonProperty("offers")]
        public TimedOffer[] TimedOffers = new TimedOffer[0];

        [JsonProperty("subscriptions")]
        public Subscription[] Subscriptions = new Subscription[0];

        public static OffersCollections LoadFromTextAsset(string path)
        {
            TextAsset file = Resources.Load<TextAsset>(path);
            return JsonConvert.DeserializeObject<OffersCollections>(file.text, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
        }
    }
}
