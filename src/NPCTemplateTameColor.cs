/*
 * Pairs a tame color with its cost, both read from JSON.
 */
using Newtonsoft.Json;
public class NPCTemplateTameColor
{
  [JsonProperty("color")]
  public NPCColorEnum color;
  [JsonProperty("cost")]
  public int cost;
}
