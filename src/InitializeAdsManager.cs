/*
 * Copies Inspector-set ad IDs, banner position and placement flags onto the AdsManager singleton
 * in Start, then calls InitializeAds. Unity Ads is initialized first, and RacingScript later
 * checks it with Advertisement.IsReady. The public methods forward to single AdsManager
 * placements, or to HideAllBanner.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InitializeAdsManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");//Unity Ads Intialize

        AdsManager ManagerInstance = AdsManager.Instance;

        //Your Heyzap Publisher ID
        ManagerInstance.HeyzapPublisherID = myHeyzapPublisherID;

        //Set the banner possition Top/Bottom
        ManagerInstance.BannerPosition = myBannerPosition;
        ManagerInstance.UsingSmartBanner = UsingSmartBanner;
        ManagerInstance.UsingTopCenterBanner = UsingTopCenterBanner;
        ManagerInstance.UsingTopLeftBanner = UsingTopLeftBanner;
        ManagerInstance.UsingTopRightBanner = UsingTopRightBanner;
        ManagerInstance.UsingBottomCenterBanner = UsingBottomCenterBanner;
        ManagerInstance.UsingBottomLeftBanner = UsingBottomLeftBanner;
        ManagerInstance.UsingBottomRightBanner = UsingBottomRightBanner;

        ManagerInstance.UsingTopCenterMediumRect = UsingTopCenterMediumRect;
        ManagerInstance.UsingTopLeftMediumRect = UsingTopLeftMediumRect;
        ManagerInstance.UsingTopRightMediumRect = UsingTopRightMediumRect;
        ManagerInstance.UsingBottomCenterMediumRect = UsingBottomCenterMediumRect;
        ManagerInstance.UsingBottomLeftMediumRect = UsingBottomLeftMediumRect;
        ManagerInstance.UsingBottomRightMediumRect = UsingBottomRightMediumRect;

        //https://developers.google.com/admob/unity/start#provide_your_admob_app_id

        ManagerInstance.AdmobAppID = myAdmobAppID;
        ManagerInstance.AdmobBannerID = myAdmobBannerID;
        ManagerInstance.AdmobRectBannerID = myAdmobRectBannerID;
        ManagerInstance.AdmobIntersID = myAdmobIntersID;
        // Must stay after every assignment: InitializeAds reads the fields only once, and its
        // static guard ignores later calls.
        ManagerInstance.InitializeAds();


    }
	
	// Update is called once per frame
	void Update () 
	{
        
    }
    public void ShowTopR() {
		AdsManager.Instance.ShowBannerTopRight ();
	}
	public void ShowTopL() {
		AdsManager.Instance.ShowBannerTopLeft ();
	}
 	/// <summary>
 	/// ShowBotomR and ShowBottomL open the medium-rectangle placements, not the standard banners.
 	/// </summary>
 	public void ShowBotomR() {
		AdsManager.Instance.ShowMediumRectBottomRight ();
	}
 public void ShowBottomL() {
		AdsManager.Instance.ShowMediumRectBottomLeft ();
	}

    /// <summary>
    /// Hides every placement whose flag is set, through HideAllBanner, not only the top-right
    /// banner.
    /// </summary>
    public void HideTopR()
    {
        AdsManager.Instance.HideAllBanner();
    }



    /// <summary>
    /// Read only in Start; editing these later does not change ads already requested.
    /// </summary>
    public string myHeyzapPublisherID;

    //Admob
    public string myAdmobAppID;
    public string myAdmobBannerID;
    public string myAdmobRectBannerID;
    public string myAdmobIntersID;

    public BannerPos myBannerPosition = BannerPos.Bottom;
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


}
