/*
 * Fades this particle system's emission in while TOD_Sky reports day and out at other times,
 * scaling the rate read in Start.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtDay : MonoBehaviour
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
        particleEmission = particleComponent.emissionRate;
    }

    // Update is called once per frame
    protected void Update()
    {
        int sign = sky.IsDay ? 1 : -1;
        // lerpTime moves by deltaTime/fadeTime toward 1 or 0 and is clamped. With fadeTime 2, a
        // full fade takes 2 seconds.
        lerpTime = Mathf.Clamp01(lerpTime + sign * Time.deltaTime / fadeTime);
        particleComponent.emissionRate = Mathf.Lerp(0f, particleEmission, lerpTime);
    }
}
