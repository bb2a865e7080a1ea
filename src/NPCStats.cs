using Newtonsoft.Json;

/// <summary>
/// Combat stats of a creature template.
/// </summary>
public class NPCStats
{
    [JsonProperty("max_hp")]
    public float max_hp;
    [JsonProperty("attack")]
    public float attack;
}
