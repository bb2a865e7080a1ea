using Newtonsoft.Json;

/// <summary>
/// A weighted item prize of a reward list (roulette egg, daily reward).
/// </summary>
public class RouletteAwardsItems
{
    [JsonProperty("name")]
    public string name;
    [JsonProperty("amount")]
    public int amount;
    [JsonProperty("weight")]
    public int weight;
    /// <summary>
    /// Special prizes are listed first in the prize info.
    /// </summary>
    [JsonProperty("special")]
    public bool special;
}
