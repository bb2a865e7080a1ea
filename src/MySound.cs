using UnityEngine;

/// <summary>
/// One sound effect: plays its clip (or a random one of its clips) at the sound volume times its
/// own local volume.
/// </summary>
public class MySound : MonoBehaviour
{
    /// <summary>
    /// Sound-effects volume from the settings, 0..1.
    /// </summary>
    public static float volume = 1f;

    public AudioSource audio;
    public AudioClip[] clips;
    public float localVolume = 1f;

    public void play(float delay)
    {
        audio.volume = volume * localVolume;
        if (delay > 0)
            audio.PlayDelayed(delay);
        else
            audio.Play();
    }

    public void playRandom(float delay)
    {
        if (clips != null && clips.Length > 0)
            audio.clip = clips[Random.Range(0, clips.Length)];
        play(delay);
    }

    public void stop()
    {
        audio.Stop();
    }
}
