// Stand-in for the promo-hub SDK (not here): PromoHubInitSettings, PromoHubSettings, BBObject
// (a banner's data) and ImageCacheDataModel (a cached banner image). The banner cache itself is in
// src/PelteTra (it hands out the game assembly's BannerObject).
using System;
using Newtonsoft.Json;

namespace PelteTra.Unity.Api
{
    public class PromoHubInitSettings
    {
        public bool isDebug;
        public string apiKey;
    }

    public static class PromoHubSettings
    {
        public static PromoHubInitSettings Current { get; private set; }

        public static void SetSettings(PromoHubInitSettings settings)
        {
            Current = settings;
        }
    }

    /// <summary>A banner: what it shows and where a click leads.</summary>
    [Serializable]
    public class BBObject
    {
        public string id = string.Empty;
        public string title = string.Empty;
        public string imageUrl = string.Empty;
        public string androidLink = string.Empty;
        public string iosLink = string.Empty;

        public BBObject() { }

        public BBObject(BBObject parent)
        {
            Set(parent);
        }

        /// <summary>Copies parent's data (null clears it).</summary>
        public void Set(BBObject parent)
        {
            id = parent != null ? parent.id : string.Empty;
            title = parent != null ? parent.title : string.Empty;
            imageUrl = parent != null ? parent.imageUrl : string.Empty;
            androidLink = parent != null ? parent.androidLink : string.Empty;
            iosLink = parent != null ? parent.iosLink : string.Empty;
        }

        /// <summary>The store link for this platform (the Android one).</summary>
        public string LinkToPlatfom()
        {
            return androidLink;
        }
    }

    /// <summary>One cached banner image: which banner, where it came from, where it is stored.</summary>
    [Serializable]
    public class ImageCacheDataModel
    {
        [JsonProperty("id")] public string id;
        [JsonProperty("url")] public string url;
        [JsonProperty("path")] public string path;
    }
}
