/*
 * Reads incident definitions from a text asset in a Resources folder and deserializes them with
 * Json.NET into the Incendents list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Incendent
{
    /// <summary>
    /// Incident definitions, read from the text asset "data/incendent".
    /// </summary>
    public class IncendentConfigCollection
    {
        [JsonProperty("incendents")]
        public List<Incendent> Incendents;

        /// <summary>
        /// The path is relative to a Resources folder and leaves out the file extension.
        /// </summary>
        public static IncendentConfigCollection LoadFromTextAsset(string path)
        {
            TextAsset file = Resources.Load<TextAsset>(path);
            // With TypeNameHandling.Auto, a "$type" entry in the JSON picks the derived class for
            // a field whose declared type is a base type.
            return JsonConvert.DeserializeObject<IncendentConfigCollection>(file.text, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
        }
    }
}
