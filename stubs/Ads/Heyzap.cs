// Stands in for the Heyzap SDK: an interstitial that is available once fetched while the networks
// fill, its display listener, video fetches and the mediation test suite.
using GoogleMobileAds;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        /// <summary>
        /// The SDK starts with nothing fetched.
        /// </summary>
        public static void Start(string publisherId, int options)
        {
            HZInterstitialAd.Available = false;
            Debug.Log("[Heyzap] started, publisher id " + publisherId);
        }

        public static void ShowMediationTestSuite()
        {
            Debug.Log("[Heyzap] mediation test suite opened");
        }
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener listener;
        internal static bool Available;

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        public static bool IsAvailable()
        {
            return Available;
        }

        public static void Fetch()
        {
            Available = AdNetworks.Fill;
            listener?.Invoke(Available ? "available" : "fetch_failed", "default");
        }

        public static void Show()
        {
            if (!Available)
            {
                listener?.Invoke("failed", "default");
                return;
            }
            Available = false;
            Debug.Log("[Heyzap] interstitial shown");
            listener?.Invoke("show", "default");
        }
    }

    public static class HZVideoAd
    {
        public static void Fetch()
        {
            Debug.Log(AdNetworks.Fill ? "[Heyzap] video fetched" : "[Heyzap] video fetch failed");
        }
    }

    public static class HZIncentivizedAd
    {
        public static void Fetch()
        {
            Debug.Log(AdNetworks.Fill ? "[Heyzap] rewarded video fetched" : "[Heyzap] rewarded video fetch failed");
        }
    }

    /// <summary>
    /// The game shows no Heyzap banner, so its listener is never told anything.
    /// </summary>
    public static class HZBannerAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
        }
    }
}
