/*
 * Atomic log entry for using something, recording the entity (What) and its source (From).
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicUse : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
        
        [JsonProperty("wherefrom")]
        public ActionEntityWhereFrom From;
    }
}
