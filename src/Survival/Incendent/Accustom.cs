using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Condition action met by AtomicAccustom records: what.
    /// </summary>
    [System.Serializable]
    public sealed class Accustom : Action
    {
        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;
    }
}
