/*
 * JSON-mapped stat entry: a stat name with its float value.
 */
using Newtonsoft.Json;

public class ItemStat
{
    [JsonProperty("name")]
    public StatEnum name;

    [JsonProperty("value")]
    public float value;
}
