/*
 * Atomic log entry of the Accustom kind, recording the affected entity in What.
 */
using System;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicAccustom : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
    }
}
