using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Daily rewards, read from the text asset "data/daily_rewards".
/// </summary>
public class DailyRewardCollection
{
    public static DailyRewardCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<DailyRewardCollection>(file.text);
    }
}
