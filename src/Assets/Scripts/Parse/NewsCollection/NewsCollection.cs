/*
 * Holds the news list, filled from the JSON "news" key by reading a Resources text asset and
 * deserializing its text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.Parse.NewsCollection
{
    /// <summary>
    /// News items, read from the text asset "data/news".
    /// </summary>
    public class NewsCollection
    {
        [JsonProperty("news")]
        public List<News> news = new List<News>();

        public static NewsCollection LoadFromTextAsset(string path)
        {
            TextAsset file = Resources.Load<TextAsset>(path);
            // The path is relative to a Resources folder and has no file extension.
            return JsonConvert.DeserializeObject<NewsCollection>(file.text);
        }
    }
}
