using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Roulette eggs, one template per currency, read from the text asset "data/roulette".
/// </summary>
public class RouletteCollection
{
    [JsonProperty("templates")]
    public RouletteAwardsTemplate[] Templates = new RouletteAwardsTemplate[0];

    public static RouletteCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<RouletteCollection>(file.text);
    }

    /// <summary>
    /// The egg cracked with that currency, or null.
    /// </summary>
    public RouletteAwardsTemplate GetAwardType(Currency currency)
    {
        return Array.Find(Templates, r => r.currency == currency);
    }
}
