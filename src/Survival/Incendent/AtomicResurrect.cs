/*
 * Atomic log entry of the Resurrect kind, recording the entity brought back in What.
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicResurrect : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
    }
}
