/*
 * The consequences attached to an incident: a UI value plus lists of items, money and pets to add.
 * XmlElement on each list maps it to repeated elements without a wrapper element, and JSON uses
 * the same names as arrays.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    public class Aftermath
    {
        [XmlAttribute("ui")]
        [JsonProperty("ui")]
        public IncindentAfterMathUI Ui;
        
        [XmlElement("add_item")]
        [JsonProperty("add_item")]
        public List<ShopTemplateActionsItems> Items;

        [XmlElement("add_money")]
        [JsonProperty("add_money")]
        public List<ShopTemplateActionsMoney> Money;

        [XmlElement("add_pet")]
        [JsonProperty("add_pet")]
        public List<ShopTemplateActionsPet> Pet;
    }
}
