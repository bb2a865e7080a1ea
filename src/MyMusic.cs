using UnityEngine;

/// <summary>
/// The background music player; it lives across scene loads and is made on first use.
/// </summary>
public class MyMusic : MonoBehaviour
{
    private static MyMusic _instance;
    private static float _volume = 1f;

    public AudioSource audio;

    public static MyMusic instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<MyMusic>();
            if (_instance == null)
            {
                GameObject go = new GameObject("MyMusic");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<MyMusic>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Music volume from the settings, 0..1; applied to the playing music at once.
    /// </summary>
    public static float volume
    {
        get { return _volume; }
        set
        {
            _volume = value;
            if (_instance != null && _instance.audio != null)
                _instance.audio.volume = value;
        }
    }

    /// <summary>
    /// Stops the music and drops its clip, before a scene change.
    /// </summary>
    public void Purification()
    {
        if (audio == null)
            audio = GetComponent<AudioSource>();
        if (audio == null)
            return;
        audio.Stop();
        audio.clip = null;
    }
}
