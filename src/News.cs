/*
 * Holds one news entry read from JSON. GetIcon loads its picture from the UI/News resources, using
 * ImagePath as the file part of the key.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;
using UnityEngine.Purchasing.MiniJSON;

public class News {

    [JsonProperty("name")]public string Name;
    [JsonProperty("link")]public string Link;
    [JsonProperty("title")]public string Title;
    [JsonProperty("text")]public string Text;
    [JsonProperty("imagePath")]public string ImagePath;
    [JsonProperty("date")]public DateTime NewsDate;
    /// <summary>
    /// Stays true when the JSON has no is_new key.
    /// </summary>
    [JsonProperty("is_new")]public bool IsNew = true;

    public News() {

    }

    public Sprite GetIcon() {
        return MyLoad.sprite("UI/News/" + ImagePath);
    }

}
