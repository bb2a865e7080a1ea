using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// The sales catalogue, read from the text asset "data/sales": the sales (subclasses of Sale by
    /// "$type") and the pause in hours between the end of one sale and the start of the next.
    /// </summary>
    public class SalesCollection
    {
        [JsonProperty("sales")]
        public Sale[] Sales = new Sale[0];

        [JsonProperty("down_time")]
        public float DownTime;

        public static SalesCollection LoadFromTextAsset(string path)
        {
            TextAsset file = Resources.Load<TextAsset>(path);
            return JsonConvert.DeserializeObject<SalesCollection>(file.text, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
        }
    }
}
