// Stand-in for the TOD sky asset (not here): the asset's part of its weather component (the cloud and
// weather state). The game's modified TOD_Weather (src/) derives from it, so the sky's Components
// can hand it out without the library referring to game code.
using UnityEngine;

public class TOD_WeatherBase : MonoBehaviour
{
    public TOD_CloudType Clouds = TOD_CloudType.Few;
    public TOD_WeatherType Weather = TOD_WeatherType.Clear;
}
