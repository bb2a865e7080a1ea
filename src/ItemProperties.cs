/*
 * JSON-mapped item flags for building and use, plus a despawn time.
 */
using Newtonsoft.Json;

public class ItemProperties
{
    [JsonProperty("is_for_building")]
    public bool is_for_build;
    [JsonProperty("is_for_use")]
    public bool is_for_use;
    [JsonProperty("despawn_time")]
    public long despawn_time;
}
