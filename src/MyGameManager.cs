/*
 * Keeps the player's settings in PlayerPrefs. Each property reads its key with a default for when
 * it is unset, and each setter writes the value and calls PlayerPrefs.Save at once. Setters do not
 * clamp values to the Min and Max constants.
 */
using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs.
/// </summary>
public static class MyGameManager
{
    public const int MinCameraSesitivity = 1;
    public const int MaxCameraSesitivity = 11;
    public const int MinCameraDistance = 100;
    public const int MaxCameraDistance = 500;

    public static float musicVolume
    {
        get { return PlayerPrefs.GetFloat("musicVolume", 1f); }
        set { PlayerPrefs.SetFloat("musicVolume", value); PlayerPrefs.Save(); }
    }

    public static float soundVolume
    {
        get { return PlayerPrefs.GetFloat("soundVolume", 1f); }
        set { PlayerPrefs.SetFloat("soundVolume", value); PlayerPrefs.Save(); }
    }

    public static int cameraSesitivity
    {
        // Unset, the sensitivity defaults to the middle of its range: (1 + 11) / 2 = 6.
        get { return PlayerPrefs.GetInt("cameraSesitivity", (MinCameraSesitivity + MaxCameraSesitivity) / 2); }
        set { PlayerPrefs.SetInt("cameraSesitivity", value); PlayerPrefs.Save(); }
    }

    public static int cameraDistance
    {
        // Unset, the distance defaults to (100 + 500) / 2 = 300.
        get { return PlayerPrefs.GetInt("cameraDistance", (MinCameraDistance + MaxCameraDistance) / 2); }
        set { PlayerPrefs.SetInt("cameraDistance", value); PlayerPrefs.Save(); }
    }

    public static bool autoTarget
    {
        // Booleans are stored as ints: only a stored 1 reads as true, and any other value reads as
        // false.
        get { return PlayerPrefs.GetInt("autoTarget", 1) == 1; }
        set { PlayerPrefs.SetInt("autoTarget", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    /// <summary>
    /// 0 energy saving, 1 normal, 2 shadows.
    /// </summary>
    public static int qualityLevel
    {
        get { return PlayerPrefs.GetInt("qualityLevel", 1); }
        set { PlayerPrefs.SetInt("qualityLevel", value); PlayerPrefs.Save(); }
    }

    public static bool fog
    {
        get { return PlayerPrefs.GetInt("fog", 1) == 1; }
        set { PlayerPrefs.SetInt("fog", value ? 1 : 0); PlayerPrefs.Save(); }
    }
}
