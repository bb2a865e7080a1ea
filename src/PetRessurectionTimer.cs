/*
 * A serializable record pairing a dino name with a time, using the same keys for XML and JSON.
 */
using System;
using Newtonsoft.Json;
using System.Xml.Serialization;

public class PetRessurectionTimer {
    [XmlAttribute("start_time")]
    [JsonProperty("start_time")]
	public DateTime EndTime;

    [XmlAttribute("dino_name")]
    [JsonProperty("dino_name")]
    public string DinoName;
}
