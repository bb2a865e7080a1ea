/*
 * Describes one scene for Newtonsoft JSON: snake_case keys map to fields, and the initial values
 * stay in place when a key is absent.
 */
using Newtonsoft.Json;
using UnityEngine;

public class SceneTemplate
{
    [JsonProperty ( "use_weather" )]
    public bool useWeather;
    [JsonProperty ( "name" )]
    public string name = string.Empty;
    [JsonProperty ( "use_pet" )]
    public bool usePet = true;
    [JsonProperty ( "can_build" )]
    public bool canBuild = true;
    [JsonProperty ( "additional_scene" )]
    public AdditionalScene [] additional_scene = new AdditionalScene[0];
}
