using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Essence bonus events, read from the text asset "data/essenses".
/// </summary>
public class EssencesCollection
{
    [JsonProperty("essences")]
    public Essences[] Essences = new Essences[0];

    public static EssencesCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<EssencesCollection>(file.text);
    }
}
