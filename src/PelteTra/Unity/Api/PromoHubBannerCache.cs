// Stand-in for the promo-hub SDK's banner cache (not here); kept in the game assembly because it
// hands out the SDK's BannerObject, which is in src/. No server is reachable, so no banner is ever
// cached: Load and Show give null, HasCache is false, Hide hides nothing.
using UnityEngine;

namespace PelteTra.Unity.Api
{
    public static class PromoHubBannerCache
    {
        private static BannerObject _cached;
        private static BannerObject _shown;

        /// <summary>Asks the promo server for a banner; none arrives, so the cache stays as it was.</summary>
        public static BannerObject Load()
        {
            if (PromoHubSettings.Current != null && PromoHubSettings.Current.isDebug)
                Debug.Log("PromoHub: no banner server reachable");
            return _cached;
        }

        public static bool HasCache()
        {
            return _cached != null;
        }

        /// <summary>Shows the cached banner, if any, and returns it.</summary>
        public static BannerObject Show()
        {
            if (_cached == null) return null;
            _shown = _cached;
            _shown.Show(true);
            return _shown;
        }

        public static void Hide()
        {
            if (_shown == null) return;
            _shown.Show(false);
            _shown = null;
        }
    }
}
