using System;
using Newtonsoft.Json;

/// <summary>
/// When a shop template was last bought (network UTC), for its cooldown.
/// </summary>
[Serializable]
public class PurchaseTemplate
{
    [JsonProperty("name")]
    public string name;
    [JsonProperty("dateTime")]
    public DateTime dateTime;
}
