/*
 * Wraps the Heyzap and Google Mobile Ads SDKs behind one lazily created singleton that survives
 * scene loads and is reached through Instance. InitializeAds runs once per app session. It starts
 * Heyzap and registers its logging listeners, initializes AdMob, creates and loads a BannerView
 * for each placement whose Using flag is set, and loads an interstitial. The ID strings and Using
 * flags must be assigned before that call, because its static guard stops it from running again.
 * Per-placement Show, Hide and Destroy methods then act on the stored views. Each interstitial
 * path requests its next ad right after showing.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;

/// <summary>
/// Only RequestSmartBanner reads this: Top maps to AdPosition.Top and any other value to
/// AdPosition.Bottom. The fixed-size placements ignore it.
/// </summary>
public enum BannerPos
{
    Top,
    Bottom
}

public class AdsManager : MonoBehaviour
{
    // 1 sec
    public float updateFrequency = 1.0f;
    /// <summary>
    /// Seconds gathered by Update while time runs, reset to zero once they exceed updateFrequency.
    /// With 1.0 at 60 fps it resets on roughly the 61st frame, because the test is strictly
    /// greater-than.
    /// </summary>
    private float adTimer;

    /// <summary>
    /// The Request methods read the ID fields each time they run. Changing an ID after
    /// InitializeAds affects only placements requested later through a Show call on a null view.
    /// </summary>
    public string HeyzapPublisherID;
    public string AdmobAppID;
    public string AdmobBannerID;
    public string AdmobRectBannerID;
    public string AdmobIntersID;
    public BannerPos BannerPosition = BannerPos.Bottom;
   
    /// <summary>
    /// These choose which placements InitializeAds creates. HideAllBanner relies on each set flag
    /// meaning its view was created, so keep them unchanged after initialization.
    /// </summary>
    public bool UsingSmartBanner;
    public bool UsingTopCenterBanner;
    public bool UsingTopLeftBanner;
    public bool UsingTopRightBanner;
    public bool UsingBottomCenterBanner;
    public bool UsingBottomLeftBanner;
    public bool UsingBottomRightBanner;
    public bool UsingTopCenterMediumRect;
    public bool UsingTopLeftMediumRect;
    public bool UsingTopRightMediumRect;
    public bool UsingBottomCenterMediumRect;
    public bool UsingBottomLeftMediumRect;
    public bool UsingBottomRightMediumRect;

    private bool showHeyzapInterstitial = false;
    private bool showHeyzapVideo = false;
    private bool showHeyzapRewardedVideo = false;
    private bool showAdmobInters = false;
    private bool showAdmobNativeAdv = false;
    private bool showUnityAds = false;
    private bool showStartAppInters = false;
    private bool showStartAppSplash = false;

    /// <summary>
    /// One view per placement. Each stays null until its Request method runs, and that null is what
    /// the checks in the Show, Hide and Destroy methods test.
    /// </summary>
    BannerView smartBannerView;
    BannerView BannerTC;
    BannerView BannerTL;
    BannerView BannerTR;
    BannerView BannerB;
    BannerView BannerBL;
    BannerView BannerBR;
    BannerView rectbannerT;
    BannerView rectbannerB;
    BannerView rectbannerTL;
    BannerView rectbannerBL;
    BannerView rectbannerTR;
    BannerView rectbannerBR;
   
    /// <summary>
    /// RequestInterstitial destroys the current object before replacing it, so only one AdMob
    /// interstitial is held at a time.
    /// </summary>
    InterstitialAd interstitial;
    AdLoader adLoader;

    private static AdsManager instance = null;

    public static AdsManager Instance
    {
        get
        {
            // The first access builds a new GameObject and adds this component to it.
            // DontDestroyOnLoad keeps that object across scene loads, so every later caller gets
            // the same views and flags.
            if (instance == null)
            {
                GameObject newGameObject = new GameObject ("AdsManager");
                instance = newGameObject.AddComponent<AdsManager> ();

                DontDestroyOnLoad (newGameObject);
            }

            return instance;
        }
    }

    /// <summary>
    /// Static, so the guard holds for the whole app session, even across several AdsManager
    /// components.
    /// </summary>
    static bool isInitialized = false;

    /// <summary>
    /// Initializes Heyzap and AdMob and requests the enabled ads.
    /// </summary>
    public void InitializeAds()
    {
        if (!isInitialized)
        {
            // Set before any SDK call, so a second call returns at once even if a step below
            // throws partway.
            isInitialized = true;
            Debug.Log("Initializing ads");
            Heyzap.HeyzapAds.Start(HeyzapPublisherID, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
            // Registers the interstitial and banner display listeners, which only log events.
            SetHeyzapInterstitialListener();
            MobileAds.Initialize(AdmobAppID);
           
            // The smart banner is left visible after its load request. Every other placement is
            // hidden at once and appears only through its Show method.
            if (UsingSmartBanner)
                RequestSmartBanner();
            if (UsingTopCenterBanner) {
                RequestBannerTopCenter ();
                BannerTC.Hide ();
            }
            if (UsingTopLeftBanner)
            {
                RequestBannerTopLeft();
                BannerTL.Hide();
            }
            if (UsingTopRightBanner)
            {
                RequestBannerTopRight();
                BannerTR.Hide();
            }
            if (UsingBottomCenterBanner)
            {
                RequestBannerBottomCenter();
                BannerB.Hide();
            }
            if (UsingBottomLeftBanner)
            {
                RequestBannerBottomLeft();
                BannerBL.Hide();
            }
            if (UsingBottomRightBanner)
            {
                RequestBannerBottomRight();
                BannerBR.Hide();
            }
            if (UsingTopCenterMediumRect)
            {
                RequestMediumRectBannerTopCenter();
                rectbannerT.Hide();
            }
            if (UsingTopLeftMediumRect)
            {
                RequestMediumRectBannerTopLeft();
                rectbannerTL.Hide();
            }
            if (UsingTopRightMediumRect)
            {
                RequestMediumRectBannerTopRight();
                rectbannerTR.Hide();
            }
            if (UsingBottomCenterMediumRect)
            {
                RequestMediumRectBannerBottomCenter();
                rectbannerB.Hide();
            }
            if (UsingBottomLeftMediumRect)
            {
                RequestMediumRectBannerBottomLeft();
                rectbannerBL.Hide();
            }
            if (UsingBottomRightMediumRect)
            {
                RequestMediumRectBannerBottomRight();
                rectbannerBR.Hide();
            }
            // The AdMob interstitial is requested whatever the flags say, so IsInterstitialReady
            // can be called after initialization.
            RequestInterstitial();
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Update is called every frame, if the
    /// MonoBehaviour is enabled.
    /// </summary>
    void Update()
    {
        // At timeScale 0 the method returns early, so a paused game leaves adTimer where it was.
        if (Time.timeScale > 0)
        {
            // addig delta to update counter
            adTimer += Time.deltaTime;

            // updating at delta frequency (1 sec)
            if (adTimer > updateFrequency)
            {
                adTimer = 0;
            }
        }
        else
            return;
    }

    /// <summary>
    /// Hides only placements whose flag is set, the smart banner included. A view created later by
    /// a Show call while its flag is off stays visible.
    /// </summary>
    public void HideAllBanner()
    {
        if (UsingSmartBanner)
            smartBannerView.Hide();

        if (UsingTopCenterBanner)
            BannerTC.Hide();
        if (UsingTopLeftBanner)
            BannerTL.Hide();
        if (UsingTopRightBanner)
            BannerTR.Hide();
        if (UsingBottomCenterBanner)
            BannerB.Hide();
        if (UsingBottomLeftBanner)
            BannerBL.Hide();
        if (UsingBottomRightBanner)
            BannerBR.Hide();
        if (UsingTopCenterMediumRect)
            rectbannerT.Hide();
        if (UsingTopLeftMediumRect)
            rectbannerTL.Hide();
        if (UsingTopRightMediumRect)
            rectbannerTR.Hide();
        if (UsingBottomCenterMediumRect)
            rectbannerB.Hide();
        if (UsingBottomLeftMediumRect)
            rectbannerBL.Hide();
        if (UsingBottomRightMediumRect)
            rectbannerBR.Hide();
    }
   


    /// <summary>
    /// With a Heyzap interstitial ready, shows it and fetches the next one at once. Otherwise it
    /// starts a fetch so a later call may find an ad, and calls ShowStartAppInters.
    /// </summary>
    public void ShowHeyzapInterstitial()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
            Heyzap.HZInterstitialAd.Fetch();
        }
        else
        {
            Heyzap.HZInterstitialAd.Fetch();
            ShowStartAppInters();
        }
    }

    public void HideHeyzapInterstitial()
    {
        showHeyzapInterstitial = false;
    }

    /// <summary>
    /// Starts a Heyzap video fetch and sets showHeyzapVideo. This method calls no Show.
    /// </summary>
    public void ShowHeyzapVideoAd()
    {
        Heyzap.HZVideoAd.Fetch();
        showHeyzapVideo = true;
    }

    /// <summary>
    /// Same pattern for the rewarded video: fetch, then set the flag.
    /// </summary>
    public void ShowHeyzapRewardedVideoAd()
    {
        Heyzap.HZIncentivizedAd.Fetch();
        showHeyzapRewardedVideo = true;
    }




    public void ShowMediationTestSuite()
    {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }


    /// <summary>
    /// Smart Banner Ads.
    /// </summary>
    private void RequestSmartBanner()
    {
        // The smart banner uses the standard banner unit ID, sized by AdSize.SmartBanner to the
        // screen width.
        string adUnitId = AdmobBannerID;

        if (BannerPosition == BannerPos.Top)
            smartBannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        else
            smartBannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        smartBannerView.LoadAd(request);
    }

    /// <summary>
    /// Unlike the per-placement Show methods this has no null check, so it needs UsingSmartBanner
    /// set before InitializeAds.
    /// </summary>
    public void ShowSmartBanner()
    {
        smartBannerView.Show();
    }

    public void HideSmartBanner()
    {
        smartBannerView.Hide();
    }

    public void DestroySmartBanner()
    {
        smartBannerView.Destroy();
    }

    //Top Center - Banner Ad (320x50)
    private void RequestBannerTopCenter()
    {
        // Each Request method builds a new view with an empty AdRequest and stores it in the
        // field. Any view stored there before is not destroyed here.
        BannerTC = new BannerView(AdmobBannerID, AdSize.Banner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();
        BannerTC.LoadAd(request);
    }

    /// <summary>
    /// When the view is still null, the call only requests and loads one. That view is not hidden
    /// afterwards, unlike the ones InitializeAds creates.
    /// </summary>
    public void ShowBannerTopCenter()
    {
        if (BannerTC != null)
            BannerTC.Show();
        else
        {
            RequestBannerTopCenter();
        }
    }

    /// <summary>
    /// Does nothing while the view was never requested.
    /// </summary>
    public void HideBannerTopCenter()
    {
        if (BannerTC != null)
            BannerTC.Hide();
    }

    /// <summary>
    /// The field keeps its reference after Destroy, so ShowBannerTopCenter afterwards takes its
    /// non-null branch instead of requesting again.
    /// </summary>
    public void DestroyBannerTopCenter()
    {
        if (BannerTC != null)
            BannerTC.Destroy();
    }

    //TopL - Banner Ad (320x50)
    private void RequestBannerTopLeft()
    {
        // TopLeft and TopRight pin the banner to a corner, while Top centers it horizontally.
        BannerTL = new BannerView(AdmobBannerID, AdSize.Banner, AdPosition.TopLeft);

        AdRequest request = new AdRequest.Builder().Build();
        BannerTL.LoadAd(request);
    }

    public void ShowBannerTopLeft()
    {
        if (BannerTL != null)
            BannerTL.Show();
        else
        {
            RequestBannerTopLeft();
        }
    }

    public void HideBannerTopLeft()
    {
        if (BannerTL != null)
            BannerTL.Hide();
    }

    public void DestroyBannerTopLeft()
    {
        if (BannerTL != null)
            BannerTL.Destroy();
    }

    //TopR - Banner Ad (320x50)
    private void RequestBannerTopRight()
    {
        BannerTR = new BannerView(AdmobBannerID, AdSize.Banner, AdPosition.TopRight);
        AdRequest request = new AdRequest.Builder().Build();
        BannerTR.LoadAd(request);
    }

    public void ShowBannerTopRight()
    {
        if (BannerTR != null)
            BannerTR.Show();
        else
        {
            RequestBannerTopRight();
        }
    }

    public void HideBannerTopRight()
    {
        if (BannerTR != null)
            BannerTR.Hide();
    }

    public void DestroyBannerTopRight()
    {
        if (BannerTR != null)
            BannerTR.Destroy();
    }

    //Bottom Center - Banner Ad (320x50)
    private void RequestBannerBottomCenter()
    {
        // Bottom-center banner, following the same request, show, hide and destroy pattern as the
        // top-center one.
        BannerB = new BannerView(AdmobBannerID, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        BannerB.LoadAd(request);
    }

    public void ShowBannerBottomCenter()
    {
        if (BannerB != null)
            BannerB.Show();
        else
        {
            RequestBannerBottomCenter();
        }
    }

    public void HideBannerBottomCenter()
    {
        if (BannerB != null)
            BannerB.Hide();
    }

    public void DestroyBannerBottomCenter()
    {
        if (BannerB != null)
            BannerB.Destroy();
    }

    //Bottom Left - Banner Ad (320x50)
    private void RequestBannerBottomLeft()
    {
        BannerBL = new BannerView(AdmobBannerID, AdSize.Banner, AdPosition.BottomLeft);
        AdRequest request = new AdRequest.Builder().Build();
        BannerBL.LoadAd(request);
    }

    public void ShowBannerBottomLeft()
    {
        if (BannerBL != null)
            BannerBL.Show();
        else
        {
            RequestBannerBottomLeft();
        }
    }

    public void HideBannerBottomLeft()
    {
        if (BannerBL != null)
            BannerBL.Hide();
    }

    public void DestroyBannerBottomLeft()
    {
        if (BannerBL != null)
            BannerBL.Destroy();
    }

    //Bottom Right - Banner Ad (320x50)
    private void RequestBannerBottomRight()
    {
        BannerBR = new BannerView(AdmobBannerID, AdSize.Banner, AdPosition.BottomRight);
        AdRequest request = new AdRequest.Builder().Build();
        BannerBR.LoadAd(request);
    }

    public void ShowBannerBottomRight()
    {
        if (BannerBR != null)
            BannerBR.Show();
        else
        {
            RequestBannerBottomRight();
        }
    }

    public void HideBannerBottomRight()
    {
        if (BannerBR != null)
            BannerBR.Hide();
    }

    public void DestroyBannerBottomRight()
    {
        if (BannerBR != null)
            BannerBR.Destroy();
    }


    //MediumRect Top Center - Medium Rectangle Banner Ad (300x250)
    private void RequestMediumRectBannerTopCenter()
    {
        // Medium rectangles use the separate AdmobRectBannerID unit and AdSize.MediumRectangle,
        // with positions mapped as for the standard banners.
        rectbannerT = new BannerView(AdmobRectBannerID, AdSize.MediumRectangle, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();
        rectbannerT.LoadAd(request);
    }

    public void ShowMediumRectTopCenter()
    {
        if (rectbannerT != null)
            rectbannerT.Show();
        else
        {
            RequestMediumRectBannerTopCenter();
        }
    }

    public void HideMediumRectTopCenter()
    {
        if (rectbannerT != null)
            rectbannerT.Hide();
    }

    public void DestroyMediumRectTopCenter()
    {
        if (rectbannerT != null)
            rectbannerT.Destroy();
    }

    //MediumRect TopLeft - Medium Rectangle Banner Ad (300x250)
    private void RequestMediumRectBannerTopLeft()
    {
        rectbannerTL = new BannerView(AdmobRectBannerID, AdSize.MediumRectangle, AdPosition.TopLeft);

        AdRequest request = new AdRequest.Builder().Build();
        rectbannerTL.LoadAd(request);
    }

    public void ShowMediumRectTopLeft()
    {
        if (rectbannerTL != null)
            rectbannerTL.Show();
        else
        {
            RequestMediumRectBannerTopLeft();
        }
    }

    public void HideMediumRectTopLeft()
    {
        if (rectbannerTL != null)
            rectbannerTL.Hide();
    }

    public void DestroyMediumRectTopLeft()
    {
        if (rectbannerTL != null)
            rectbannerTL.Destroy();
    }

    //MediumRect TopRight - Medium Rectangle Banner Ad (300x250)
    private void RequestMediumRectBannerTopRight()
    {
        rectbannerTR = new BannerView(AdmobRectBannerID, AdSize.MediumRectangle, AdPosition.TopRight);
        AdRequest request = new AdRequest.Builder().Build();
        rectbannerTR.LoadAd(request);
    }

    public void ShowMediumRectTopRight()
    {
        if (rectbannerTR != null)
            rectbannerTR.Show();
        else
        {
            RequestMediumRectBannerTopRight();
        }
    }

    public void HideMediumRectTopRight()
    {
        if (rectbannerTR != null)
            rectbannerTR.Hide();
    }

    public void DestroyMediumRectTopRight()
    {
        if (rectbannerTR != null)
            rectbannerTR.Destroy();
    }

    //MediumRect Bottom Center - Medium Rectangle Banner Ad (300x250)
    private void RequestMediumRectBannerBottomCenter()
    {
        rectbannerB = new BannerView(AdmobRectBannerID, AdSize.MediumRectangle, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        rectbannerB.LoadAd(request);
    }

    public void ShowMediumRectBottomCenter()
    {
        if (rectbannerB != null)
            rectbannerB.Show();
        else
        {
            RequestMediumRectBannerBottomCenter();
        }
    }

    public void HideMediumRectBottomCenter()
    {
        if (rectbannerB != null)
            rectbannerB.Hide();
    }

    public void DestroyMediumRectBottomCenter()
    {
        if (rectbannerB != null)
            rectbannerB.Destroy();
    }

    //MediumRect Bottom Left - Medium Rectangle Banner Ad (300x250)
    private void RequestMediumRectBannerBottomLeft()
    {
        // InitializeAdsManager.ShowBottomL shows this placement.
        rectbannerBL = new BannerView(AdmobRectBannerID, AdSize.MediumRectangle, AdPosition.BottomLeft);
        AdRequest request = new AdRequest.Builder().Build();
        rectbannerBL.LoadAd(request);
    }

    public void ShowMediumRectBottomLeft()
    {
        if (rectbannerBL != null)
            rectbannerBL.Show();
        else
        {
            RequestMediumRectBannerBottomLeft();
        }
    }

    public void HideMediumRectBottomLeft()
    {
        if (rectbannerBL != null)
            rectbannerBL.Hide();
    }

    public void DestroyMediumRectBottomLeft()
    {
        if (rectbannerBL != null)
            rectbannerBL.Destroy();
    }

    //MediumRect Bottom Right - Medium Rectangle Banner Ad (300x250)
    private void RequestMediumRectBannerBottomRight()
    {
        // RacingScript.Loose shows this placement after hiding all banners, and
        // InitializeAdsManager.ShowBotomR shows it too.
        rectbannerBR = new BannerView(AdmobRectBannerID, AdSize.MediumRectangle, AdPosition.BottomRight);
        AdRequest request = new AdRequest.Builder().Build();
        rectbannerBR.LoadAd(request);
    }

    public void ShowMediumRectBottomRight()
    {
        if (rectbannerBR != null)
            rectbannerBR.Show();
        else
        {
            RequestMediumRectBannerBottomRight();
        }
    }

    public void HideMediumRectBottomRight()
    {
        if (rectbannerBR != null)
            rectbannerBR.Hide();
    }

    public void DestroyMediumRectBottomRight()
    {
        if (rectbannerBR != null)
            rectbannerBR.Destroy();
    }
   

    /// <summary>
    /// Interstitial Ads.
    /// </summary>
    public void RequestInterstitial()
    {
        // Called by InitializeAds and after each ShowAdmobInterstitial. Destroying the old object
        // first releases it before the next load starts.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(AdmobIntersID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// interstitial is null until RequestInterstitial has run, so InitializeAds must come first.
    /// </summary>
    public bool IsInterstitialReady()
    {
        if (interstitial.IsLoaded())
            return true;
        return false;
    }

    /// <summary>
    /// Calls Show without checking IsLoaded, then requests the next ad at once. Callers check
    /// IsInterstitialReady first, as RacingScript does.
    /// </summary>
    public void ShowAdmobInterstitial()
    {
        interstitial.Show();
        this.RequestInterstitial();
    }

    public void HideAdmobInterstitial()
    {
        showAdmobInters = false;
    }

    /// <summary>
    /// Afterwards interstitial still refers to the destroyed object until RequestInterstitial
    /// replaces it.
    /// </summary>
    public void DestroyAdmobInterstitial()
    {
        showAdmobInters = false;
        interstitial.Destroy();
    }

    /// <summary>
    /// Native Express Ads
    /// </summary>
    public void HideAdmobNative()
    {
    }

    public void ShowStartAppSplash()
    {
    }

    public void ShowStartAppInters()
    {
    }

    public void HideStartAppInters()
    {
        showStartAppSplash = true;
    }

    //--------------------------------------------------------- HEYZAP ADS ------------------------------------------


    private void SetHeyzapInterstitialListener()
    {
        // Heyzap reports events as state strings. Every branch only writes a log line, so no game
        // state changes on any interstitial event.
        HZInterstitialAd.AdDisplayListener adListener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                // Interstitial has been shown
                Debug.Log("HZInterstitialAd show");
            }
            if (adState.Equals("hide"))
            {
                // Interstitial has been closed. Move on from here.
                Debug.Log("HZInterstitialAd hide");
            }
            if (adState.Equals("click"))
            {
                // Interstitial has been clicked.
                Debug.Log("HZInterstitialAd click");
            }
            if (adState.Equals("failed"))
            {
                // Interstitial failed to show.
                Debug.Log("HZInterstitialAd failed");
            }
            if (adState.Equals("available"))
            {
                // Interstitial is available to be shown.
                Debug.Log("HZInterstitialAd available");
            }
            if (adState.Equals("fetch_failed"))
            {
                // Interstitial failed to load.
                Debug.Log("HZInterstitialAd fetch_failed");
            }
            if (adState.Equals("audio_starting"))
            {
                // MediaPlayer instances such as music or other game audio should be muted
                Debug.Log("HZInterstitialAd audio_starting");
            }
            if (adState.Equals("audio_finished"))
            {
                // MediaPlayer instances such as music or other game audio can be resumed.
                Debug.Log("HZInterstitialAd audio_finished");
            }
        };
        HZInterstitialAd.SetDisplayListener(adListener);

        //Banner Ads
        HZBannerAd.AdDisplayListener banListener = delegate (string adState, string adTag)
        {
            if (adState == "loaded")
            {

                Debug.Log("Banner loaded");
            }
            if (adState == "error")
            {
                Debug.Log("Banner error");
            }
            if (adState == "click")
            {
                Debug.Log("Banner click");
            }
        };
        // The banner listener likewise only logs the loaded, error and click states.
        HZBannerAd.SetDisplayListener(banListener);
    }

    void didLoadAd()
    {
        Debug.Log("didLoadAd");
    }

    /// <summary>
    /// On a load failure, falls back to ShowHeyzapInterstitial, then clears showStartAppInters and
    /// showStartAppSplash.
    /// </summary>
    void failedLoadAd(string Error)
    {
        Debug.Log("failedLoadAd");
        ShowHeyzapInterstitial();
        showStartAppInters = false;
        showStartAppSplash = false;
    }

    void didShowAd()
    {
        Debug.Log("didShowAd");
    }

    /// <summary>
    /// Show failures take the same fallback as load failures.
    /// </summary>
    void failedShowAd(string Error)
    {
        Debug.Log("failedShowAd");
        ShowHeyzapInterstitial();
        showStartAppInters = false;
        showStartAppSplash = false;
    }

    void didCloseAd()
    {
        Debug.Log("didCloseAd");
    }

    void didClickAd()
    {
        Debug.Log("didClickAd");
    }

}
