using UnityEngine;

/// <summary>
/// The ad service. No ad network is reachable: a rewarded video counts as watched at once, and
/// interstitials and banners show nothing.
/// </summary>
public class MyAppodeal
{
    private static MyAppodeal _instance;

    public static MyAppodeal instance
    {
        get
        {
            if (_instance == null)
                _instance = new MyAppodeal();
            return _instance;
        }
    }

    public bool isInit;

    public void Init()
    {
        isInit = true;
        Debug.Log("Ads initialized");
    }

    public static void showInterstitial(string place)
    {
        Debug.Log("Interstitial: " + place);
    }

    /// <summary>
    /// No interstitial is ever loaded.
    /// </summary>
    public static bool statusInterstitial()
    {
        return false;
    }

    /// <summary>
    /// The video counts as watched, so the caller grants its reward.
    /// </summary>
    public static bool showRewardedVideo(string place, string category)
    {
        Debug.Log("Rewarded video: " + place + " " + category);
        return true;
    }

    public static void GamePause()
    {
        throw new System.NotImplementedException();
    }
}
