/*
 * Atomic log entry of the Drop kind, recording the dropped entity in What.
 */
using Newtonsoft.Json;
using Script.NewIncident;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicDrop : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
    }
}
