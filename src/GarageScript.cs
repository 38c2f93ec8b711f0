/*
 * Runs the main menu and garage: panel navigation with banner ads, a car carousel, purchases,
 * sound toggles, control-scheme choice and game-mode launch. Ownership and money live in
 * PlayerPrefs. Key "coins" holds the balance, and keys "1" to "6" each hold their own number once
 * that car is bought. NextButton and PreviousButton move carselect and raise Next, and the
 * following Update shows the chosen car and picks between its buy and select buttons. Each mode
 * button stores Mode as 1, 2 or 3 and loads Scene_1 asynchronously, while Select stores CarNo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GarageScript : MonoBehaviour
{
    /// <summary>
    /// cars and buy are both indexed by carselect, so buy needs at least as many entries as cars.
    /// </summary>
    public GameObject[] cars;
    public GameObject[] buy;
    public GameObject[] BusNames;
    public GameObject N2;
    public GameObject NetWorkError;
    public GameObject MusicOn;
    public GameObject MusicOff;
    public GameObject FxOn;
    public GameObject FxOff;
    public GameObject MainMenu;
    public GameObject CarSelection;
    public GameObject Settings;
    public GameObject SelectBtn;
    public GameObject Music;
    public GameObject Click;
    public GameObject LoadingPanel;
    public GameObject T, J, S, B;
    /// <summary>
    /// Raised by the carousel buttons and cleared by Update after a single refresh.
    /// </summary>
    bool Next;
    /// <summary>
    /// These are static, so other scripts can read them without a reference. CamWork is true while
    /// the camera button is held, and M1 and F1 record whether music and effects are on.
    /// </summary>
    public static bool CamWork;
    public static bool M1;
    public static bool F1;
    public Text coins;
    public int carselect;

    /// <summary>
    /// This field is used only as the loop counter in the carousel buttons.
    /// </summary>
    int i;
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so it is restored to normal speed
        // here, along with full volume and both sound flags on.
        Time.timeScale = 1f;
        AdsManager.Instance.HideMediumRectTopLeft();
        AudioListener.volume = 1;
        M1 = true;
        F1 = true;
        // The carousel restarts at car 0 each time, and the stored CarNo is not read here.
        carselect = 0;
        CamWork = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which the Android back button also sends, quits the application.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (Next)
        {
            // Hides every car first so only the current one remains visible.
            foreach (GameObject item in cars)
            {
                item.SetActive(false);
            }
            cars[carselect].SetActive(true);
            // Key N holds N once car N is bought. For car 0 a missing key reads 0, which equals
            // carselect, so car 0 counts as owned without any purchase.
            if (PlayerPrefs.GetInt(carselect.ToString()) == carselect)
            {
                buy[carselect].SetActive(false);
                cars[carselect].SetActive(true);
                SelectBtn.SetActive(true);
            }
            else
            {
                // Reaching here means the stored value differs from carselect, so for cars 1 to 6
                // only the != branches can match, which show the buy button and hide select.
                cars[carselect].SetActive(true);
                if (PlayerPrefs.GetInt("1") == 1 && carselect == 1)
                {
                    SelectBtn.SetActive(true);
                    buy[1].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("1") != 1 && carselect == 1)
                {
                    buy[1].SetActive(true);
                    SelectBtn.SetActive(false);
                }
                if (PlayerPrefs.GetInt("2") == 2 && carselect == 2)
                {
                    SelectBtn.SetActive(true);
                    buy[2].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("2") != 2 && carselect == 2)
                {
                    buy[2].SetActive(true);
                    SelectBtn.SetActive(false);
                }
                if (PlayerPrefs.GetInt("3") == 3 && carselect == 3)
                {
                    SelectBtn.SetActive(true);
                    buy[3].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("3") != 3 && carselect == 3)
                {
                    buy[3].SetActive(true);
                    SelectBtn.SetActive(false);
                }
                if (PlayerPrefs.GetInt("4") == 4 && carselect == 4)
                {
                    SelectBtn.SetActive(true);
                    buy[4].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("4") != 4 && carselect == 4)
                {
                    buy[4].SetActive(true);
                    SelectBtn.SetActive(false);
                }
                if (PlayerPrefs.GetInt("5") == 5 && carselect == 5)
                {
                    SelectBtn.SetActive(true);
                    buy[5].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("5") != 5 && carselect == 5)
                {
                    buy[5].SetActive(true);
                    SelectBtn.SetActive(false);
                }
                if (PlayerPrefs.GetInt("6") == 6 && carselect == 6)
                {
                    SelectBtn.SetActive(true);
                    buy[6].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("6") != 6 && carselect == 6)
                {
                    buy[6].SetActive(true);
                    SelectBtn.SetActive(false);
                }
            }
            Next = false;
        }
        // The balance is read from PlayerPrefs every frame, so purchases, rewards and the adder
        // button show at once.
        coins.text = "$ "+PlayerPrefs.GetInt("coins").ToString();
       
    }
    /// <summary>
    /// FreeMode, CheckPoint and Race differ only in the Mode value (1, 2 or 3) written before
    /// Scene_1 starts loading.
    /// </summary>
    public void FreeMode()
    {
        AdsManager.Instance.HideAllBanner();
        if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        PlayerPrefs.SetInt("Mode",1);
        LoadingPanel.SetActive(true);
        StartCoroutine(Loading());
    }
    public void CheckPoint()
    {
        AdsManager.Instance.HideAllBanner();
        if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        PlayerPrefs.SetInt("Mode",2);
        LoadingPanel.SetActive(true);
        StartCoroutine(Loading());
    }
    public void Race()
    {
        AdsManager.Instance.HideAllBanner();
        if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        PlayerPrefs.SetInt("Mode",3);
        LoadingPanel.SetActive(true);
        StartCoroutine(Loading());
    }
    /// <summary>
    /// The loop only yields once per frame until the load finishes. LoadingPanel stays up until
    /// Scene_1 replaces this scene.
    /// </summary>
    IEnumerator Loading()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("Scene_1");
        while (!async.isDone)
        {
            
            
            yield return null;
        }
    }
    /// <summary>
    /// Each sound toggle sets its static flag and switches the Music or Click object. It also swaps
    /// which of its two buttons is visible, so the opposite action is offered next.
    /// </summary>
    public void MusicOffButton()
    {
        M1 = false;
        Music.SetActive(false);
        MusicOff.SetActive(false);
        MusicOn.SetActive(true);
    }
    public void MusicOnButton()
    {
        M1 = true;
        Music.SetActive(true);
        MusicOff.SetActive(true);
        MusicOn.SetActive(false);
    }
    public void FxOffButton()
    {
        F1 = false;
        Click.SetActive(false);
        FxOff.SetActive(false);
        FxOn.SetActive(true);
    }
    public void FxOnButton()
    {
        F1 = true;
        Click.SetActive(true);
        FxOff.SetActive(true);
        FxOn.SetActive(false);
    }
    public void Garage()
    {
        AdsManager.Instance.HideAllBanner();
        MainMenu.SetActive(false);
        CarSelection.SetActive(true);
    }
    /// <summary>
    /// Garage already hid all banners, so returning only needs to show the top-left one.
    /// </summary>
    public void BackGarage()
    {
        AdsManager.Instance.ShowBannerTopLeft();
        CarSelection.SetActive(false);
        MainMenu.SetActive(true);
    }
    public void Setting()
    {
        AdsManager.Instance.HideAllBanner();
        AdsManager.Instance.ShowBannerBottomLeft();
        MainMenu.SetActive(false);
        Settings.SetActive(true);
    }
    public void BackSetting()
    {
        AdsManager.Instance.HideAllBanner();
        AdsManager.Instance.ShowBannerTopLeft();
        MainMenu.SetActive(true);
        Settings.SetActive(false);
    }
    /// <summary>
    /// Saves the shown car as CarNo. Update hides SelectBtn for unowned cars after each carousel
    /// move.
    /// </summary>
    public void Select()
    {
        PlayerPrefs.SetInt("CarNo", carselect);
        CarSelection.SetActive(false);
        MainMenu.SetActive(true);
        AdsManager.Instance.ShowBannerTopLeft();
    }
    public void CamButtonDown()
    {
        CamWork = true;
    }
    public void CamButtonUp()
    {
        CamWork = false;
    }
    /// <summary>
    /// Each control choice sets the RCC mobile controller and leaves exactly one of B, J, S and T
    /// active.
    /// </summary>
    public void ButtonsControls()
    {
        RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);
        B.SetActive(true);
        J.SetActive(false);
        S.SetActive(false);
        T.SetActive(false);
    }
    public void Gyro()
    {
        RCC.SetMobileController(RCC_Settings.MobileController.Gyro);
        B.SetActive(false);
        J.SetActive(false);
        S.SetActive(false);
        T.SetActive(true);
    }
    public void Steering()
    {
        RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);
        B.SetActive(false);
        J.SetActive(false);
        S.SetActive(true);
        T.SetActive(false);
    }
    public void JoyStick()
    {
        RCC.SetMobileController(RCC_Settings.MobileController.Joystick);
        B.SetActive(false);
        J.SetActive(true);
        S.SetActive(false);
        T.SetActive(false);
    }
    /// <summary>
    /// Wraps past the last car: with seven cars, carselect 6 becomes 0. All buy buttons are hidden
    /// and select is shown until Update, triggered by Next, corrects them for the new car.
    /// </summary>
    public void NextButton()
    {
        if (carselect >= cars.Length-1)
        {
            carselect = 0;
        }
        else
        {
            carselect++;
        }
        for (i = 0; i < buy.Length; i++)
        {
            buy[i].SetActive(false);
        }
        Next = true;
        SelectBtn.SetActive(true);
    }
    public void PreviousButton()
    {
        // Wraps the other way: 0 becomes cars.Length - 1, which is 6 with seven cars.
        if (carselect <= 0)
        {
            carselect = cars.Length-1;
        }
        else
        {
            carselect--;
        }
        for (i = 0; i < buy.Length; i++)
        {
            buy[i].SetActive(false);
        }
        Next = true;
        SelectBtn.SetActive(true);
    }
    /// <summary>
    /// Adds 100000 coins directly to the stored balance.
    /// </summary>
    public void adder()
    {
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 100000);
    }
    public void UnlockCar()
    {
        // Prices rise by 2000 per car, from 5000 for car 1 to 15000 for car 6. With 8000 coins on
        // car 2, 8000 >= 7000, so key "2" becomes 2 and 1000 coins remain. With too few coins, or
        // on car 0, nothing happens.
        if (carselect == 1 && PlayerPrefs.GetInt("coins") >= 5000)
        {
            
            PlayerPrefs.SetInt("1", 1);
            buy[carselect].SetActive(false);
            SelectBtn.SetActive(true);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 5000);
        }
        else if (carselect == 2 && PlayerPrefs.GetInt("coins") >= 7000)
        {
            
            PlayerPrefs.SetInt("2", 2);
            buy[carselect].SetActive(false);
            SelectBtn.SetActive(true);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 7000);
        }
        else if (carselect == 3 && PlayerPrefs.GetInt("coins") >= 9000)
        {
            
            PlayerPrefs.SetInt("3", 3);
            buy[carselect].SetActive(false);
            SelectBtn.SetActive(true);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 9000);
        }
        else if (carselect == 4 && PlayerPrefs.GetInt("coins") >= 11000)
        {
            
            PlayerPrefs.SetInt("4", 4);
            buy[carselect].SetActive(false);
            SelectBtn.SetActive(true);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 11000);
        }
        else if (carselect == 5 && PlayerPrefs.GetInt("coins") >= 13000)
        {
            
            PlayerPrefs.SetInt("5", 5);
            buy[carselect].SetActive(false);
            SelectBtn.SetActive(true);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 13000);
        }
        else if (carselect == 6 && PlayerPrefs.GetInt("coins") >= 15000)
        {
            
            PlayerPrefs.SetInt("6", 6);
            buy[carselect].SetActive(false);
            SelectBtn.SetActive(true);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 15000);
        }
    }
    public void ShowRewardedAd1()
    {
        // Initializes Unity Ads on each call, then shows the rewardedVideo placement only if it is
        // ready. Otherwise the network error panel shows for 2.5 seconds.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options1 = new ShowOptions { resultCallback = HandleShowResult1 };
            Advertisement.Show("rewardedVideo", options1);
        }
        else
        {
            NetWorkError.SetActive(true);
            Invoke("CN",2.5f);
        }
    }
    /// <summary>
    /// Only a finished view pays 500 coins. A skip shows N2 and a failure shows the network error
    /// panel, and CN clears either one after 2.5 seconds.
    /// </summary>
    private void HandleShowResult1(ShowResult result1)
    {
        switch (result1)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+500);
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                N2.SetActive(true);
                Invoke("CN", 2.5f);
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                NetWorkError.SetActive(true);
                Invoke("CN", 2.5f);
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// Hides both notices, whichever one was shown.
    /// </summary>
    public void CN()
    {
        NetWorkError.SetActive(false);
        N2.SetActive(false);
    }
    /// <summary>
    /// More, Ad1, Ad2, Ad3 and RateUs each open a fixed store page through Application.OpenURL.
    /// </summary>
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }
    public void Ad1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.bike.stunt");
    }
    public void Ad2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.car.parking.game");
    }
    public void Ad3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.other.prado.parking.real.drive");
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.offroad.rally.truck.apps");
    }
    
}
