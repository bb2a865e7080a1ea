using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// A tamed pet's saved state: its HP (0 or less: dead) and the colours bought for it.
/// </summary>
[Serializable]
public class TamePetsInfo
{
    [JsonProperty("hp")]
    public float hp;

    [JsonProperty("colors")]
    public List<NPCColorEnum> colors = new List<NPCColorEnum>();
}
