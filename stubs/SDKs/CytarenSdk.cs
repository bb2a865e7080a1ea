// Stand-in for the ad/publishing SDK (not here): CytarenSdk. A rewarded video "plays" at once and
// reports watched; quitting quits the application.
using System;
using UnityEngine;

public class CytarenSdk
{
    private static CytarenSdk _instance;

    /// <summary>Created on first use (no scene object needed).</summary>
    public static CytarenSdk Instance
    {
        get { return _instance ?? (_instance = new CytarenSdk()); }
    }

    /// <summary>Shows a rewarded video: here it counts as watched at once and the reward runs.</summary>
    public static void PlayVideo(Action onRewarded)
    {
        Debug.Log("CytarenSdk: rewarded video watched");
        if (onRewarded != null) onRewarded();
    }

    public void OnQuitGame()
    {
        Debug.Log("CytarenSdk: quit game");
        Application.Quit();
    }
}
