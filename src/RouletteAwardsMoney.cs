using Newtonsoft.Json;

/// <summary>
/// A weighted money prize of a reward list (roulette egg, daily reward).
/// </summary>
public class RouletteAwardsMoney
{
    [JsonProperty("currency")]
    public Currency currency;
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
