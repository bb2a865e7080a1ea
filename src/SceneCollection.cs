/*
 * Loads scene templates from a JSON TextAsset in Resources and finds one by exact name.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

public class SceneCollection {
	[JsonProperty("scene_template")]
	public SceneTemplate[] Scenes = new SceneTemplate[0];
    
	public SceneCollection() { }

    public static SceneCollection LoadFromTextAsset(string path)
    {
        return JsonConvert.DeserializeObject<SceneCollection>( UnityEngine.Resources.Load<UnityEngine.TextAsset>( path ).text, new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All
        } );
    }

	public SceneTemplate GetScene( string SceneName ) {
        // Returns null when no name matches; a template with a null name throws in CompareTo.
        return Array.Find(Scenes, (SceneTemplate r) => r.name.CompareTo(SceneName) == 0 );
	}

	/// <summary>
	/// True only when GetScene finds a template with that name.
	/// </summary>
	public bool IsResource( string SceneName ) {
        return !(GetScene( SceneName ) == null);
    }

    public override string ToString() {
        string s = string.Empty;
		foreach (SceneTemplate scene in Scenes)
		{
			s += scene.ToString() + "\n";
		}
        return s;
    }
}
