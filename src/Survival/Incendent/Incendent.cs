namespace Survival.Incendent
{
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Serialization;

    using UnityEngine;

	using Newtonsoft.Json;

    /// <summary>
    /// One incident definition, readable from both XML and JSON through the paired attributes on
    /// each field.
    /// </summary>
    public class Incendent
    {
        #region Xml Parameters

        [XmlAttribute("name")]
        [JsonProperty("name")]
        public string Name;

		[XmlElement("properties")]
		[JsonProperty("properties")]
		public IncendentProperties Properties;

        /// <summary>
        /// Nullable so an absent weight stays null, distinct from an explicit zero; XmlSerializer
        /// takes no nullable attribute, so XML reads and writes it through WeightXml.
        /// </summary>
        [XmlIgnore]
        [JsonProperty("weight")]
        public float? Weight;

        [XmlAttribute("weight")]
        [JsonIgnore]
        public string WeightXml
        {
            get { return Weight.HasValue ? XmlConvert.ToString(Weight.Value) : null; }
            set { Weight = XmlConvert.ToSingle(value); }
        }

        [XmlElement("quest")]
        [JsonProperty("quest")]
        public Quest Quest;

		[XmlElement("start")]
		[JsonProperty("start")]
		public List<Condition> Starts;

		[XmlElement("complete")]
		[JsonProperty("complete")]
		public List<Condition> Completes;

        /// <summary>
        /// Serialized as a wrapped array in XML, unlike Starts and Completes, which are written as
        /// repeated elements.
        /// </summary>
        [XmlArray("aftermath")]
        [JsonProperty("aftermath")]
        public List<Aftermath> Aftermaths;

        #endregion Xml Parameters
    }
}
