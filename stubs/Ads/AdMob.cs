// Stands in for the Google Mobile Ads (AdMob) SDK: banners and medium rectangles shown at their
// positions, and interstitials, each writing what a player would see.
using GoogleMobileAds;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("[AdMob] initialized, app id " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("banner");
        public static readonly AdSize MediumRectangle = new AdSize("medium rectangle");
        public static readonly AdSize SmartBanner = new AdSize("smart banner");
        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// A loaded banner is visible until hidden; a destroyed one shows no more.
    /// </summary>
    public class BannerView
    {
        readonly AdSize size;
        readonly AdPosition position;
        bool loaded;
        bool visible;
        bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = AdNetworks.Fill && !destroyed;
            Show();
        }

        public void Show()
        {
            if (loaded && !destroyed && !visible)
                Say("shown");
            visible = loaded && !destroyed;
        }

        public void Hide()
        {
            if (visible)
                Say("hidden");
            visible = false;
        }

        public void Destroy()
        {
            destroyed = true;
            visible = false;
            Say("destroyed");
        }

        void Say(string what)
        {
            Debug.Log("[AdMob] " + size + " " + position + " " + what);
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = AdNetworks.Fill;
            Debug.Log(loaded ? "[AdMob] interstitial loaded" : "[AdMob] interstitial failed to load");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
                Debug.Log("[AdMob] interstitial shown");
            loaded = false;
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("[AdMob] interstitial destroyed");
        }
    }

    public class AdLoader
    {
    }
}
