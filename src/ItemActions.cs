/*
 * JSON-mapped action pairing a stat with an integer value to apply.
 */
using Newtonsoft.Json;

public class ItemActions
{
    [JsonProperty("stat")]
    public StatEnum stat;
    [JsonProperty("value")]
    public int value;
}
