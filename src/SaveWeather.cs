/*
 * Plain serializable copy of weather and rain state, filled by SaveLoad.SetWeather; timer defaults
 * to 30.
 */
using System;

[Serializable]
public class SaveWeather
{
    public TOD_CloudType Clouds;
    public TOD_WeatherType Weather;
    public float timer = 30;
    public bool isRainNow;
    public bool changeWeather;
    public int countWeather;
    public float rainRangeIntensity;
    public float rainintensity;
    public float rainFogRange;
}
