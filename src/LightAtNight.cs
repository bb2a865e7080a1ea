/*
 * Fades the attached light in at night and out otherwise, over fadeTime seconds, up to the
 * intensity it had at Start.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightAtNight : MonoBehaviour
{
    public TOD_Sky sky;
    public float fadeTime = 1.0f;

    private float lerpTime;
    private Light lightComponent;
    private float lightIntensity;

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
        int dir = sky.IsNight ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        // At zero intensity the light is also disabled, so it adds nothing to rendering while
        // fully faded out.
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }
}
