// Stand-in for the TOD sky asset (not here): TOD_Components, the sky's links to its parts
// (Sky, Time, Weather), looked up on the sky's object (the weather anywhere in the world if not there).
using UnityEngine;

public class TOD_Components : MonoBehaviour
{
    private TOD_Sky _sky;
    private TOD_Time _time;
    private TOD_WeatherBase _weather;

    public TOD_Sky Sky
    {
        get { if (_sky == null) _sky = GetComponent<TOD_Sky>(); return _sky; }
    }

    public TOD_Time Time
    {
        get { if (_time == null) _time = GetComponent<TOD_Time>(); return _time; }
    }

    public TOD_WeatherBase Weather
    {
        get
        {
            if (_weather == null)
            {
                _weather = GetComponent<TOD_WeatherBase>();
                if (_weather == null) _weather = (TOD_WeatherBase)FindObjectOfType(typeof(TOD_WeatherBase));
            }
            return _weather;
        }
    }
}
