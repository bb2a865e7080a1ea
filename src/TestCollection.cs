using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Test switches, read from the text asset "data/test".
/// </summary>
public class TestCollection
{
    public static TestCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<TestCollection>(file.text);
    }
}
