/*
 * Holds tame settings read from the JSON keys named in the attributes; can_attack and can_ride
 * default to true when the JSON omits them.
 */
using Newtonsoft.Json;
public class NPCTemplateTame
{
  [JsonProperty("item")]
  public string item;
  [JsonProperty("count")]
  public int count;
  [JsonProperty("resurrect")]
  public int resurrect;
  [JsonProperty("can_fly")]
  public bool can_fly;
  [JsonProperty("can_swim")]
  public bool canSwim;
  [JsonProperty("can_underwater")]
  public bool canUnderwater;
  [JsonProperty("can_bottom")]
  public bool canBottom;
  [JsonProperty("res_time")]
  public float ResTime;
  [JsonProperty("can_attack")]
  public bool can_attack = true;
  [JsonProperty("can_ride")]
  public bool can_ride = true;
  [JsonProperty("skin")]
  public NPCSkinEnum skin;
  /// <summary>
  /// The empty default lets callers loop over colors without a null check when the key is absent.
  /// </summary>
  [JsonProperty("colors")]
  public NPCTemplateTameColor[] colors = new NPCTemplateTameColor[0];
}
