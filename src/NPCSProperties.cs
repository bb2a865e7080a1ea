using Newtonsoft.Json;

/// <summary>
/// Other properties of a creature template: seconds a killed one stays away (0: for good).
/// </summary>
public class NPCSProperties
{
    [JsonProperty("respawn")]
    public int respawn;
}
