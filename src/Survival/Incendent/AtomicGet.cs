/*
 * Atomic log entry for obtaining something. It records what was obtained (What), its source (From)
 * and the means used (With).
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicGet : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
        
        [JsonProperty("wherefrom")]
        public ActionEntityWhereFrom From;
        
        [JsonProperty("wherewith")]
        public ActionEntityWhereWith With;
    }
}
