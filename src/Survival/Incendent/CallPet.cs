/*
 * An Action subtype holding the pet entities it applies to. Its UpdateVersion hides the base one
 * and reuses it, then takes the source's Whats array by reference.
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public sealed class CallPet : Action
    {
        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;

        public void UpdateVersion(CallPet call)
        {
            base.UpdateVersion(call);
            Whats = call.Whats;
        }
    }
}
