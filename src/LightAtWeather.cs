/*
 * Fades the attached light in while the sky's current weather equals the chosen type and out
 * otherwise, scaling up to the intensity it had at Start.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightAtWeather : MonoBehaviour
{
    public float fadeTime = 1.0f;
    public TOD_WeatherType type;

    private float lerpTime;
    private Light lightComponent;
    private float lightIntensity;

    public TOD_Sky sky;

    protected void Start()
    {
        if (!sky)
        {
            sky = TOD_Sky.Instance;
        }

        lightComponent = GetComponent<Light>();
        lightIntensity = lightComponent.intensity;
    }

    protected void Update()
    {
        // A weather mismatch drives lerpTime toward 0 and a match toward 1, each step clamped to
        // that range.
        int dir = (sky.Components.Weather.Weather != type) ? -1 : 1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }

}
