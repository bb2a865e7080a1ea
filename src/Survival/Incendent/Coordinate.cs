using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Map position (x and z of the world) where an atomic action happened.
    /// </summary>
    public class Coordinate
    {
        [JsonProperty("x")]
        public float X;

        [JsonProperty("z")]
        public float Z;
    }
}
