/*
 * Atomic log entry recording what was destroyed (What) and the means used (With), under the JSON
 * key wherewith.
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicDestruction : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
        
        [JsonProperty("wherewith")]
        public ActionEntityWhereWith With;
    }
}
