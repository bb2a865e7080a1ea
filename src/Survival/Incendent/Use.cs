using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Condition action met by AtomicUse records: what and where from.
    /// </summary>
    [System.Serializable]
    public sealed class Use : Action
    {
        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;

        [JsonProperty("wherefrom")]
        public ActionEntityWhereFrom[] Froms;
    }
}
