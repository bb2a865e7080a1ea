using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Shop templates of the player's A/B group, read from the text asset "data/shop" + group name.
/// </summary>
public class ShopCollection
{
    [JsonProperty("shop_template")]
    public ShopTemplate[] Templates = new ShopTemplate[0];

    public static ShopCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<ShopCollection>(file.text);
    }

    /// <summary>
    /// The template with that name, or null.
    /// </summary>
    public ShopTemplate GetTemplate(string name)
    {
        return Array.Find(Templates, r => r.name == name);
    }

    /// <summary>
    /// The first template that grants the named item, or null.
    /// </summary>
    public ShopTemplate GetTemplateWithItem(string itemName)
    {
        return Array.Find(Templates, r => r.items != null && Array.Exists(r.items, i => i.name == itemName));
    }

    /// <summary>
    /// The templates of one shop tab, in file order.
    /// </summary>
    public List<ShopTemplate> GetTemplatesType(ShopItemType type)
    {
        return new List<ShopTemplate>(Array.FindAll(Templates, r => r.type == type));
    }

    /// <summary>
    /// The templates of one shop tab and category, in file order.
    /// </summary>
    public List<ShopTemplate> GetTemplatesType(ShopItemType type, ShopCategory category)
    {
        return new List<ShopTemplate>(Array.FindAll(Templates, r => r.type == type && r.Category == category));
    }
}
