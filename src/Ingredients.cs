/*
 * JSON-mapped ingredient entry: an item name paired with its count.
 */
using Newtonsoft.Json;

public class Ingredients
{
    [JsonProperty("name")]
    public string item_name;
    [JsonProperty("count")]
    public int item_count;
}
