/*
 * Atomic log entry of the CallPet kind, recording the called entity in What.
 */
using System;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicCallPet : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
    }
}
