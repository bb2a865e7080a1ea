/*
 * Atomic log entry of the Implement kind, recording the entity (What) and the means used (With).
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicImplement : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
        
        [JsonProperty("wherewith")]
        public ActionEntityWhereWith With;
    }
}
