using Survival.Save;
using UnityEngine;

/// <summary>
/// The sky's weather, as changed for this game: it switches between clear weather and rain on a
/// timer and drives the RainController (rain intensity and fog range). Its state is what the save
/// stores (clouds, weather, timer, isRainNow, changeWeather, countWeather).
/// </summary>
public class TOD_Weather : TOD_WeatherBase
{
    public RainController rainController;

    /// <summary>
    /// Seconds of game time left before the weather is decided again.
    /// </summary>
    public float timer = 30;
    public bool isRainNow;
    /// <summary>
    /// True from a switch until the rain has faded in or out.
    /// </summary>
    public bool changeWeather;
    /// <summary>
    /// Clear spells since the last rain; the third one always ends in rain.
    /// </summary>
    public int countWeather;

    /// <summary>
    /// Rain particle rate while it rains (RainController's maximum is 2000).
    /// </summary>
    public float RainIntensity = 1000;
    /// <summary>
    /// Fog range while it rains (1 is the clear-weather range).
    /// </summary>
    public float RainFogRange = 0.5f;
    public float MinClearTime = 120;
    public float MaxClearTime = 300;
    public float MinRainTime = 60;
    public float MaxRainTime = 180;
    /// <summary>
    /// Chance that a clear spell ends in rain before countWeather forces it.
    /// </summary>
    [Range(0, 1)]
    public float RainChance = 0.5f;

    /// <summary>
    /// New game: clear sky, the rain stops at once, the first decision in 30 seconds.
    /// </summary>
    public void Init()
    {
        isRainNow = false;
        changeWeather = false;
        countWeather = 0;
        timer = 30;
        Apply();
        if (rainController != null)
        {
            rainController.intensity = 0;
        }
    }

    /// <summary>
    /// Writes the weather, the rain's fade and the sky's clock into the player's temp record.
    /// </summary>
    public void SaveTo(SaveTemp temp)
    {
        temp.Clouds = Clouds;
        temp.Weather = Weather;
        temp.timer = timer;
        temp.isRainNow = isRainNow;
        temp.changeWeather = changeWeather;
        temp.countWeather = countWeather;
        temp.rainRangeIntensity = rainController.Intensity;
        temp.rainintensity = rainController.intensity;
        temp.rainFogRange = rainController.FogRange;
        temp.Cycle = TOD_Sky.Instance.Cycle.DateTime;
    }

    /// <summary>
    /// Restores what SaveTo wrote, so the sky and the rain go on as they were saved.
    /// </summary>
    public void LoadFrom(SaveTemp temp)
    {
        Clouds = temp.Clouds;
        Weather = temp.Weather;
        timer = temp.timer;
        isRainNow = temp.isRainNow;
        changeWeather = temp.changeWeather;
        countWeather = temp.countWeather;
        rainController.Intensity = temp.rainRangeIntensity;
        rainController.intensity = temp.rainintensity;
        rainController.FogRange = temp.rainFogRange;
        TOD_Sky.Instance.Cycle.DateTime = temp.Cycle;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            if (isRainNow)
            {
                isRainNow = false;
                timer = Random.Range(MinClearTime, MaxClearTime);
            }
            else
            {
                countWeather++;
                if (countWeather >= 3 || Random.value < RainChance)
                {
                    isRainNow = true;
                    countWeather = 0;
                    timer = Random.Range(MinRainTime, MaxRainTime);
                }
                else
                {
                    timer = Random.Range(MinClearTime, MaxClearTime);
                }
            }
            changeWeather = true;
        }
        // Applied every frame, so a state loaded from a save takes effect at once.
        Apply();
    }

    /// <summary>
    /// Sets the sky state and the rain targets from isRainNow; the RainController fades toward them.
    /// </summary>
    void Apply()
    {
        Weather = isRainNow ? TOD_WeatherType.Storm : TOD_WeatherType.Clear;
        Clouds = isRainNow ? TOD_CloudType.Overcast : TOD_CloudType.Few;
        if (rainController == null)
        {
            changeWeather = false;
            return;
        }
        rainController.Intensity = isRainNow ? RainIntensity : 0;
        rainController.FogRange = isRainNow ? RainFogRange : 1;
        if (changeWeather && Mathf.Abs(rainController.intensity - rainController.Intensity) < 10)
        {
            changeWeather = false;
        }
    }
}
