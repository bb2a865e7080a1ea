/*
 * Quest objective read from JSON: a QuestsType, a template name and a count.
 */
using Newtonsoft.Json;
public class Objective
{
  [JsonProperty("thing")]
  public QuestsType thing;
  [JsonProperty("template_name")]
  public string template_name;
  [JsonProperty("count")]
  public int count;
}
