using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Timer of an incident: what buying more time costs, in which currency.
    /// </summary>
    public class IncendentTimer
    {
        [JsonProperty("currency")]
        public Currency Currency;

        [JsonProperty("cost")]
        public int Cost;
    }
}
