/*
 * Fades this particle system's emission in while the sky's current weather equals the chosen type
 * and out when it differs.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtWeather : MonoBehaviour
{
    public TOD_Sky sky;
    public float fadeTime = 1f;
    public TOD_WeatherType type;
    private float lerpTime;
    private ParticleSystem particleComponent;
    private float particleEmission;

    // Use this for initialization
    protected void Start()
    {
        if (!sky)
            sky = TOD_Sky.Instance;
        particleComponent = GetComponent<ParticleSystem>();
        particleEmission = particleComponent.emissionRate;
    }

    // Update is called once per frame
    protected void Update()
    {
        // When the weather matches, lerpTime climbs by deltaTime/fadeTime, clamped to 0 through 1.
        // For example, fadeTime 1 at 0.02 seconds per frame reaches full emission after 50 frames.
        int sign = sky.Components.Weather.Weather == type ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + sign * Time.deltaTime / fadeTime);
        particleComponent.emissionRate = Mathf.Lerp(0f, particleEmission, lerpTime);
    }
}
