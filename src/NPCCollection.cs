using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Creature catalogue, read from the text asset "data/npcs".
/// </summary>
public class NPCCollection
{
    [JsonProperty("npc_template")]
    public NPCTemplate[] Templates = new NPCTemplate[0];

    public static NPCCollection LoadFromTextAsset(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<NPCCollection>(file.text);
    }

    /// <summary>
    /// The template with that id, or null.
    /// </summary>
    public NPCTemplate GetTemplateById(int id)
    {
        return Array.Find(Templates, r => r.npc_id == id);
    }

    /// <summary>
    /// The template with that exact name, or null.
    /// </summary>
    public NPCTemplate GetTemplateByName(string name)
    {
        return Array.Find(Templates, r => r.name == name);
    }
}
