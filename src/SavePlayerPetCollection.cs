/*
 * Wraps the tamed-pets dictionary, keyed by string, for saving under the JSON key kills_dict, and
 * turns it back into a PlayerPetCollection.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

[Serializable]
public class SavePlayerPetCollection
{
    [JsonProperty("kills_dict")]
    public XmlSerializableDictionary<string, TamePetsInfo> pets = new XmlSerializableDictionary<string, TamePetsInfo>();

    public SavePlayerPetCollection() { }
    public SavePlayerPetCollection(PlayerPetCollection collection)
    {
        pets = collection.pets;
    }

    public SavePlayerPetCollection(XmlSerializableDictionary<string, TamePetsInfo> collection) {
        pets = collection;
    }

    public PlayerPetCollection GetCollection()
    {
        return new PlayerPetCollection()
        {
            pets = pets
        };
    }
}
