using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The item catalogue, read from the text asset "data/items".
/// </summary>
public class ItemCollection
{
    [JsonProperty("item_template")]
    public ItemTemplate[] Templates = new ItemTemplate[0];

    /// <summary>
    /// Type lists (armor, weapon) that pick the durability factor.
    /// </summary>
    [JsonProperty("properties")]
    public ItemGlobalProperties Properties = new ItemGlobalProperties();

    public static ItemCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<ItemCollection>(file.text);
    }

    /// <summary>
    /// The template with that id, or null.
    /// </summary>
    public ItemTemplate GetTemplate(int id)
    {
        return Array.Find(Templates, r => r.itemId == id);
    }

    /// <summary>
    /// The template with that exact name, or null.
    /// </summary>
    public ItemTemplate GetTemplate(string name)
    {
        return Array.Find(Templates, r => r.itemName == name);
    }
}
