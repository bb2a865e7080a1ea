/*
 * Describes one drop-table entry read from JSON. random is the chance of dropping, as a fraction,
 * and defaults to 1 when the JSON leaves it out.
 */
using Newtonsoft.Json;

public class NPCTemplateDropItem {
    [JsonProperty("name")]
    public string name;
    [JsonProperty("amount")]
    public int amount;
    [JsonProperty("weight")]
    public int weight;
    [JsonProperty("random")]
    public float random = 1;

    override public string ToString() {
        string str = "Drop Item:";
        str += " name " + name.ToString();
        str += " amount " + amount.ToString();
        str += " random " + random.ToString();
        str += " weight " + weight.ToString();
        return str;
    }
}
