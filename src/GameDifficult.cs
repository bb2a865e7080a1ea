using System;
using Newtonsoft.Json;

/// <summary>
/// The difficulty of the running game, saved with the statistics.
/// </summary>
[Serializable]
public class GameDifficult
{
    [JsonProperty("difficult")]
    public Difficult difficult;
}
