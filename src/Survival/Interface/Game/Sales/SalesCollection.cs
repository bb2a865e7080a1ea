using Newtonsoft.Json;
using UnityEngine;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// The sales catalogue, read from the text asset "data/sales".
    /// </summary>
    public class SalesCollection
    {
        public static SalesCollection LoadFromTextAsset(string path)
        {
            TextAsset file = Resources.Load<TextAsset>(path);
            return JsonConvert.DeserializeObject<SalesCollection>(file.text, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
        }
    }
}
