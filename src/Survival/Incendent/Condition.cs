/*
 * A group of actions with a Choice number and an Alloted flag, stored as XML attributes or
 * elements and as JSON keys of the same names. UpdateVersion replaces all three from another
 * condition.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class Condition
    {
        [XmlAttribute("choice")]
        [JsonProperty("choice")]
        public int Choice;

        [XmlAttribute("alloted")]
        [JsonProperty("alloted")]
        public bool Alloted;

        [XmlElement("action")]
        [JsonProperty("action")]
        public List<Action> Actions;

        public void UpdateVersion(Condition condition)
        {
            Choice = condition.Choice;
            Alloted = condition.Alloted;
            // Only the list reference is assigned, so both conditions then share one Actions list,
            // and changes through either are seen by the other.
            Actions = condition.Actions;
        }
    }
}
