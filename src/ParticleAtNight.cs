/*
 * Fades this particle system's emission in while TOD_Sky reports night and out at other times, up
 * to the rate read in Start.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtNight : MonoBehaviour
{
    public TOD_Sky sky;
    public float fadeTime = 1f;
    private float lerpTime;
    private ParticleSystem particleComponent;
    private float particleEmission;

    // Use this for initialization
    protected void Start()
    {
        if (!sky)
            sky = TOD_Sky.Instance;
        particleComponent = GetComponent<ParticleSystem>();
        // The emission rate set in the inspector becomes the maximum. Update then starts from
        // zero, because lerpTime begins at 0.
        particleEmission = particleComponent.emissionRate;
    }

    // Update is called once per frame
    protected void Update()
    {
        int sign = sky.IsNight ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + sign * Time.deltaTime / fadeTime);
        particleComponent.emissionRate = Mathf.Lerp(0f, particleEmission, lerpTime);
    }
}
