/*
 * Atomic log entry for spending, recording what was spent (What) and its source (From).
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicSpend : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
        
        [JsonProperty("wherefrom")]
        public ActionEntityWhereFrom From;
    }
}
