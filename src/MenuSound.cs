/*
 * Plays the roulette screens' sounds through the static instance set in Awake. Every play goes
 * through Play, which reads the current sound volume first.
 */
using UnityEngine;

/// <summary>
/// Sounds of the roulette screens, played at the sound volume of the settings.
/// </summary>
public class MenuSound : MonoBehaviour
{
    public static MenuSound instance;

    public AudioSource background;
    public AudioSource crackling;
    public AudioSource fanfaraStart;
    public AudioSource fanfaraEnd;
    public AudioSource prize;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The volume is read at each play, so a changed setting reaches the next sound but not one
    /// already playing.
    /// </summary>
    private static void Play(AudioSource source)
    {
        source.volume = MySound.volume;
        source.Play();
    }

    public void BackgroundPlay()
    {
        Play(background);
    }

    public void BackgroundStop()
    {
        background.Stop();
    }

    public void CracklingPlay()
    {
        Play(crackling);
    }

    public void FanfaraStartPlay()
    {
        Play(fanfaraStart);
    }

    public void FanfaraEndPlay()
    {
        Play(fanfaraEnd);
    }

    public void PrizePlay()
    {
        Play(prize);
    }
}
