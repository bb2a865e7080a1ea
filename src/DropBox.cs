using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// A box of items left in the world (a drop or a chest), opened in the loot window.
/// </summary>
[Serializable]
public class DropBox
{
    [JsonProperty("id")]
    public int id;

    [JsonProperty("items")]
    public List<SavePlayerItems> items = new List<SavePlayerItems>();
}
