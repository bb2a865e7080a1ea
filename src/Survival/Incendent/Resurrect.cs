using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Condition action met by AtomicResurrect records: what.
    /// </summary>
    [System.Serializable]
    public sealed class Resurrect : Action
    {
        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;
    }
}
