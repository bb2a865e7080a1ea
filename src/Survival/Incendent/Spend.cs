using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Condition action met by AtomicSpend records: what and where from.
    /// </summary>
    [System.Serializable]
    public sealed class Spend : Action
    {
        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;

        [JsonProperty("wherefrom")]
        public ActionEntityWhereFrom[] Froms;
    }
}
