using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// The "properties" of an incident definition.
    /// </summary>
    public class IncendentProperties
    {
        /// <summary>
        /// Price of more time for a timed incident (AddTimePanel); null for an untimed one.
        /// </summary>
        [JsonProperty("timer")]
        public IncendentTimer Timer;
    }
}
