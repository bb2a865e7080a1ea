using System;
using UniRx;
using UnityEngine;

/// <summary>
/// The ad service. No ad network is reachable: a rewarded video counts as watched at once, an
/// interstitial is ready once the ads are initialized, and interstitials and banners show nothing.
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

    public static bool statusInterstitial()
    {
        return instance.isInit;
    }

    /// <summary>
    /// The video counts as watched. A shop video pays on the next frame, as the video's closing
    /// callback would, through PanelShop.OnAdsShow.
    /// </summary>
    public static bool showRewardedVideo(string place, string category)
    {
        Debug.Log("Rewarded video: " + place + " " + category);
        if (category == "shop")
        {
            Observable.Timer(TimeSpan.Zero).Subscribe(x => SceneOption.instance.panelShop.OnAdsShow());
        }
        return true;
    }

    /// <summary>
    /// The video has closed: the game paused for it goes on.
    /// </summary>
    public static void GamePause()
    {
        MApplication.pause = false;
    }
}
