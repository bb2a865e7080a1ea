using System;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Timer of an incident: what buying more time costs, in which currency, how much time it gives
    /// and when the time runs out.
    /// </summary>
    public class IncendentTimer
    {
        [JsonProperty("currency")]
        public Currency Currency;

        [JsonProperty("cost")]
        public int Cost;

        /// <summary>
        /// Seconds that bought time gives.
        /// </summary>
        [JsonProperty("time")]
        public float Time;

        /// <summary>
        /// When the incident's time runs out (network UTC).
        /// </summary>
        [JsonProperty("end")]
        public DateTime End;
    }
}
