/*
 * A Unity component that starts the banner cache only when a build key is set, and destroys its
 * own object when the key is empty. Otherwise it survives scene loads, stores the settings, loads
 * the cache, and then checks every 5 seconds, reloading when no cache is present. The static calls
 * forward to PromoHubBannerCache.
 */
using PelteTra.Unity.Api;
using UnityEngine;

public class PromoHub : MonoBehaviour
{
    public bool isDebug;
    private string apiKey;
    
    public void Awake()
    {
        this.apiKey = BuildSettings.promohubKey;
        if ((string.Compare(this.apiKey, string.Empty) == 0))
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
        PromoHub.Initialize(new PromoHubInitSettings() { isDebug = this.isDebug, apiKey = this.apiKey });
        // InvokeRepeating finds the method by its name string, so renaming CheckToReloadCach stops
        // the checks. The first check runs after 5 seconds and then every 5 seconds after that.
        this.InvokeRepeating("CheckToReloadCach", 5f, 5f);
    }

    private static void Initialize(PromoHubInitSettings settings)
    {
        PromoHubSettings.SetSettings(settings);
        PromoHubBannerCache.Load();
    }

    private void CheckToReloadCach()
    {
        if (PromoHubBannerCache.HasCache())
            return;
        PromoHubBannerCache.Load();
    }

    public static BannerObject Show() => PromoHubBannerCache.Show();

    public static BannerObject Load() => PromoHubBannerCache.Load();

    public static BannerObject LoadAndShowAds() => null;

    public static void Hide() => PromoHubBannerCache.Hide();
}
