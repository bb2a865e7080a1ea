/*
 * Atomic log entry for a button press, naming the button entity in What.
 */
using System;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public sealed class AtomicButton : AtomicAction
    {
        [JsonProperty("what")]
        public ActionEntityWhat What;
    }
}
