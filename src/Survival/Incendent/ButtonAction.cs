/*
 * An Action subtype that lists the button entities it applies to, under the JSON key what.
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public sealed class ButtonAction : Action
    {
        [JsonProperty("what")]
        public ActionEntityWhat[] Whats;
    }
}
