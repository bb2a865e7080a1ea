using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// An extra scene loaded with a region at some quality levels. The levels come as text
/// ("0,1,2") and are turned into numbers once, after the scene list loads.
/// </summary>
public class AdditionalScene
{
    [JsonProperty("name")]
    public string name = string.Empty;

    [JsonProperty("quality_level")]
    public string quality_level = string.Empty;

    [JsonIgnore]
    public List<int> qualityLevels = new List<int>();

    /// <summary>
    /// Parses quality_level; tokens that are not whole numbers are skipped.
    /// </summary>
    public void ConvertQualityLevels()
    {
        qualityLevels = new List<int>();
        if (string.IsNullOrEmpty(quality_level))
            return;
        foreach (string token in quality_level.Split(','))
        {
            int level;
            if (int.TryParse(token.Trim(), out level))
                qualityLevels.Add(level);
        }
    }

    public bool ContainQualityLevel(int level)
    {
        return qualityLevels.Contains(level);
    }
}
