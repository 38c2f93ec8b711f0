/*
 * Runs one driving level. Awake picks the saved car and applies the sound flags, and Start places
 * the cars by the saved Mode; Mode 3 goes straight into the camera-and-count race start. UI
 * buttons call the Play methods, which mute audio, may show an interstitial, freeze the cars and
 * move them, release them half a second later through CarAct, and end a five-second loading screen
 * in a coroutine. PlayDestroy's coroutine clears timing, and from then on Update counts the
 * destruction timer down and shows it. Pause, Resume, MainMenu and Restart handle Time.timeScale,
 * ads and async scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class LevelManager : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject Music;
    public GameObject Click;

    public GameObject DestructionTime;
    public GameObject Go;

    public GameObject Count1;
    public GameObject Count2;
    public GameObject Count3;

    public GameObject RaceCamera1;
    public GameObject RaceCamera2;
    public GameObject RaceCamera3;

    public GameObject LoadingPanel;
    public GameObject PausePanel;

    public GameObject FreeModePosition;
    public GameObject CheckPoint1;
    public GameObject CheckPoint2;
    public GameObject CheckPoint3;
    public GameObject RacePosition;

    public GameObject CheckPointLevel;
    public GameObject Mirror;

    public GameObject DestroyPanel;
    public GameObject DestroyPoint;
    public GameObject DestroyArea;

    public GameObject CheckPanel;
    public GameObject RacePanel;

    /// <summary>
    /// Indexed by the same car number as Cars, so the two arrays must line up and each must hold at
    /// least CarNo+1 entries.
    /// </summary>
    public GameObject[] Needles;

    /// <summary>
    /// Awake activates only the entry at CarNo, but the Play methods, UpForce and CarAct act on
    /// every entry, active or not.
    /// </summary>
    public GameObject[] Cars;
    public GameObject[] OppoCars;
    /// <summary>
    /// Turned off while the race-start cameras run and turned back on at Go.
    /// </summary>
    public GameObject[] CarsCams;

    public GameObject[] BackLights;



    /// <summary>
    /// Locked during the race countdown so the player cannot drive before Go.
    /// </summary>
    public  Button[] onScreen;

    public RCC_CarControllerV3[] AllCars;

    private bool once;
   
    public Text timer;
    /// <summary>
    /// Seconds left in the destruction countdown. It is 300 for the first run in a scene and 180
    /// after each expiry, because only Update resets it.
    /// </summary>
    public float timeRemaining = 300f;
    /// <summary>
    /// Static, so its value survives scene loads; Awake sets it back to true, so a run cut short by
    /// Restart or MainMenu does not go on in the next level. false means the destruction countdown
    /// is running. true means it is idle.
    /// </summary>
    public static bool timing = true;
    private int carselect;
    



    void Awake()
    {
        // Time.timeScale is global and keeps its value across scene loads, so it is set back to
        // normal speed here whatever the previous scene left.
        Time.timeScale = 1f;
        AdsManager.Instance.HideMediumRectTopLeft();
        timing = true;
        GameControl.Hit = 0;

        // GetInt returns 0 when CarNo was never saved, so the first car is the default. A saved
        // value past the end of Cars or Needles throws here.
        carselect = PlayerPrefs.GetInt("CarNo");
        Cars[carselect].SetActive(true);
        Canvas.GetComponent<RCC_DashboardInputs>().KMHNeedle = Needles[carselect];

        // Volume is set to 1 when either flag is on. With both flags off it keeps whatever value
        // it already had.
        if (GarageScript.M1)
        {
            Music.SetActive(true);
            AudioListener.volume = 1f;
        }
        else
        {
            Music.SetActive(false);

        }
        if (GarageScript.F1)
        {
            Click.SetActive(true);
            AudioListener.volume = 1f;
        }
        else
        {
            Click.SetActive(false);
        }
    }

    void Start()
    {
        // Each mode moves every car in Cars. Any Mode value other than 1, 2 or 3 leaves the cars
        // where the scene placed them.
        if (PlayerPrefs.GetInt("Mode") == 1)
            {
            foreach(var car in Cars)
            {
                car.transform.position = FreeModePosition.transform.position;
                car.transform.rotation = FreeModePosition.transform.rotation;
            }
            
        }

        if (PlayerPrefs.GetInt("Mode") == 2)
            {
            foreach (var car in Cars)
            {
                // Sits inside the loop, so with an empty Cars array the checkpoint level is never
                // activated.
                CheckPointLevel.SetActive(true);
                car.transform.position = CheckPoint1.transform.position;
                car.transform.rotation = CheckPoint1.transform.rotation;
            }
            
        }

        if (PlayerPrefs.GetInt("Mode") == 3)
            {
            foreach (var car in Cars)
            {
                car.transform.position = RacePosition.transform.position;
                car.transform.rotation = RacePosition.transform.rotation;
            }
            // Unlike PlayRace, this path skips the loading screen and starts the countdown at
            // once. Car cameras stay off and buttons stay locked until Go.
            foreach (var camCar in CarsCams)
            {
                camCar.SetActive(false);
            }
            for (int i = 0; i < onScreen.Length; i++)
            {
                onScreen[i].interactable = false;
            }
            RaceCamera1.SetActive(true);
            Count1.SetActive(true);
            StartCoroutine(RaceStarts());
        }
        




    }

    /// <summary>
    /// Steps through three 2-second stages, each with its own camera and count object, so Go
    /// appears 6 seconds after the call. WaitForSeconds uses scaled time, so pausing stalls the
    /// countdown.
    /// </summary>
    IEnumerator RaceStarts()
    {
        yield return new WaitForSeconds(2);
        RaceCamera1.SetActive(false);
        RaceCamera2.SetActive(true);
        Count2.SetActive(true);
        Count1.SetActive(false);

        yield return new WaitForSeconds(2);
        RaceCamera2.SetActive(false);
        RaceCamera3.SetActive(true);
        Count2.SetActive(false);
        Count3.SetActive(true);

        yield return new WaitForSeconds(2);
        RaceCamera3.SetActive(false);
        Count3.SetActive(false);
        Go.SetActive(true);
        

        foreach (var camCar in CarsCams)
        {
            camCar.SetActive(true);
        }
        

        // Opponents get their AI only now, so they stay still through the countdown. Each entry
        // must carry RCC_AICarController, or GetComponent returns null and the access throws.
        foreach (var OppoCar in OppoCars)
        {
            OppoCar.GetComponent<RCC_AICarController>().enabled = true;
        }

        for (int i = 0; i < onScreen.Length; i++)
        {
            onScreen[i].interactable = true;
        }

        // Invoke finds Gooff by its name string, so renaming that method silently stops Go from
        // hiding.
        Invoke("Gooff", 4);
        
    }

    public void UpForce()
    {
        foreach (var item in Cars)
        {
            // Lifts every car by one world unit per call, regardless of its rotation.
            item.transform.Translate(Vector3.up * 1, Space.World);
        }
        
    }

    /// <summary>
    /// Shows every back light; BrakeUp hides them again.
    /// </summary>
    public void BrakeDown()
    {
        foreach (var light in BackLights)
        {
            light.SetActive(true);
        }
    }
    public void BrakeUp()
    {
        foreach (var light in BackLights)
        {
            light.SetActive(false);
        }
    }

    public void Gooff()
    {
        Go.SetActive(false);
    }

    void Update()
    {
        // Runs only after PlayDestroy1 has set timing to false.
        if (timing == false)
        {
            timeRemaining -= Time.deltaTime;
            // On expiry the area and timer display are hidden, Hit is cleared and the time resets
            // to 180, not 300. The text below then shows 03:00:00 for this frame.
            if (timeRemaining <= 0)
            {
                DestroyArea.SetActive(false);
                DestructionTime.SetActive(false);
                timeRemaining = 180;
                GameControl.Hit = 0;
                timing = true;
            }
            int minutes = Mathf.FloorToInt(timeRemaining / 60);
            int seconds = Mathf.FloorToInt(timeRemaining % 60);
            // fraction counts sixtieths of a second, not hundredths. Example: 125.5 s gives
            // minutes 2, seconds 5 and floor(7530) % 60 = 30, shown as 02:05:30.
            int fraction = Mathf.FloorToInt(timeRemaining * 60) % 60;
            timer.text = minutes.ToString("00") + ":" + seconds.ToString("00") + ":" + fraction.ToString("00");
        }
        
    }

    public void Pause()
    {

        // With timeScale at 0, deltaTime is 0, so Update's countdown stops. WaitForSeconds
        // coroutines and Invoke calls also stall until Resume.
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
        AdsManager.Instance.HideAllBanner();
        AdsManager.Instance.ShowMediumRectBottomRight();
        // At most one interstitial is tried: Unity Ads first, then Heyzap, then the AdsManager
        // one. Heyzap and AdsManager are asked to load their next ad right after showing.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {

            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.Show();

                Heyzap.HZInterstitialAd.Fetch();

            }
            else
            {

                if (AdsManager.Instance.IsInterstitialReady ())
                {
                    AdsManager.Instance.ShowAdmobInterstitial();
                    AdsManager.Instance.RequestInterstitial();
                }
            }
        }
        PausePanel.SetActive(true);
    }

    


    public void PlayDestroy()
    {

        AudioListener.volume = 0f;
        AdsManager.Instance.HideAllBanner();
        AdsManager.Instance.ShowMediumRectTopLeft();
        if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        LoadingPanel.SetActive(true);
        DestroyPanel.SetActive(false);
        DestroyArea.SetActive(true);
        foreach (var item in Cars)
        {
            // enabled is this component's own flag, which is true while the script runs. The cars
            // therefore turn kinematic, so physics cannot push them while they are teleported.
            // CarAct reverses this 0.5 s later.
            item.gameObject.GetComponent<Rigidbody>().isKinematic = enabled;
            item.transform.position = DestroyPoint.transform.position;
            item.transform.rotation = DestroyPoint.transform.rotation;
        }
        
        // CarAct is found by its name string, like Gooff. It releases the cars well before the
        // 5-second loading screen ends.
        Invoke("CarAct", 0.5f);
        StartCoroutine(PlayDestroy1());

    }

    /// <summary>
    /// Five seconds after PlayDestroy, restores sound and banners and starts the countdown that
    /// Update runs.
    /// </summary>
    IEnumerator PlayDestroy1()
    {
        yield return new WaitForSeconds(5);
        AudioListener.volume = 1f;
        AdsManager.Instance.HideMediumRectTopLeft();
        AdsManager.Instance.ShowBannerTopLeft();
        LoadingPanel.SetActive(false);
        DestructionTime.SetActive(true);
        timing = false;
    }

    /// <summary>
    /// Starts at 0 in each scene, so the first press always selects SteeringWheel, whatever
    /// controller was active before.
    /// </summary>
    private int ControlScheme;

    public void ControlSwitch()
    {
        // ControlScheme cycles 1 to 4 and resets at 4. The first press after TouchScreen therefore
        // gives SteeringWheel again.
        ControlScheme++;
        if(ControlScheme == 1)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);
        }
        if (ControlScheme == 2)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.Gyro);
        }
        if (ControlScheme == 3)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.Joystick);
        }
        if (ControlScheme == 4)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);
            ControlScheme = 0;
        }
    }

    public void PlayCheck()
    {

        AudioListener.volume = 0f;
        AdsManager.Instance.HideAllBanner();
        if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        LoadingPanel.SetActive(true);
        CheckPanel.SetActive(false);
        foreach (var item in Cars)
        {
            CheckPointLevel.SetActive(true);
            item.gameObject.GetComponent<Rigidbody>().isKinematic = enabled;
            item.transform.position = CheckPoint1.transform.position;
            item.transform.rotation = CheckPoint1.transform.rotation;
            
        }
       
        Invoke("CarAct", 0.5f);
        StartCoroutine(PlayCheck1());
    }
    /// <summary>
    /// Ends the loading screen only; unlike PlayDestroy1, it does not start the destruction timer.
    /// </summary>
    IEnumerator PlayCheck1()
    {
        yield return new WaitForSeconds(5);
        AudioListener.volume = 1f;
        AdsManager.Instance.HideMediumRectTopLeft();
        AdsManager.Instance.ShowBannerTopLeft();
        LoadingPanel.SetActive(false);

    }

    /// <summary>
    /// Hides all three mode panels at once.
    /// </summary>
    public void DPO()
    {
        DestroyPanel.SetActive(false);
        CheckPanel.SetActive(false);
        RacePanel.SetActive(false);
    }

    public void PlayRace()
    {

        AudioListener.volume = 0f;
        AdsManager.Instance.HideAllBanner();
        if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        LoadingPanel.SetActive(true);
        RacePanel.SetActive(false);
        foreach (var item in Cars)
        {
            item.gameObject.GetComponent<Rigidbody>().isKinematic = enabled;
            item.transform.position = RacePosition.transform.position;
            item.transform.rotation = RacePosition.transform.rotation;
        }
        // Buttons stay locked through the 5-second loading screen and the 6-second countdown;
        // RaceStarts unlocks them at Go.
        for (int i = 0; i < onScreen.Length; i++)
        {
            onScreen[i].interactable = false;
        }

        Invoke("CarAct", 0.5f);
        StartCoroutine(PlayRace1());

    }
    IEnumerator PlayRace1()
    {
        yield return new WaitForSeconds(5);
        AudioListener.volume = 1f;
        AdsManager.Instance.HideMediumRectTopLeft();
        AdsManager.Instance.ShowBannerTopLeft();
        LoadingPanel.SetActive(false);
        foreach (var camCar in CarsCams)
        {
            camCar.SetActive(false);
        }
        RaceCamera1.SetActive(true);
        Count1.SetActive(true);

        StartCoroutine(RaceStarts());


    }

    /// <summary>
    /// timeScale is global and survives the load, so a 0 left by Pause is cleared before leaving.
    /// </summary>
    public void MainMenu()
	{
        Time.timeScale = 1f;
        AdsManager.Instance.HideMediumRectBottomRight();
        if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        LoadingPanel.SetActive(true);
        StartCoroutine(Loading());
        

	}

    IEnumerator Loading()
    {
        // yield return null checks once per frame; the loop only keeps the coroutine alive until
        // the load completes.
        AsyncOperation async = SceneManager.LoadSceneAsync("Garage");
       
        while (!async.isDone)
        {
            
            yield return null;
        }
    }

    public void Resume()
    {
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        AdsManager.Instance.HideMediumRectBottomRight();
        PausePanel.SetActive(false);
    }

    /// <summary>
    /// Resets timeScale first because Pause may have left it at 0, then loads Scene_1 behind the
    /// loading panel.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1f;
        AdsManager.Instance.HideMediumRectBottomRight();   
        if (AdsManager.Instance.IsInterstitialReady())     
        {
            AdsManager.Instance.ShowAdmobInterstitial();
            AdsManager.Instance.RequestInterstitial();
        }
        LoadingPanel.SetActive(true);
        StartCoroutine(LoadingOn());

    }

    IEnumerator LoadingOn()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("Scene_1");

        while (!async.isDone)
        {

            yield return null;
        }
    }

    /// <summary>
    /// Undoes the Play methods' freeze. While the component is enabled, !enabled is false, so each
    /// car's Rigidbody returns to physics. Every entry in Cars needs a Rigidbody, or this throws.
    /// </summary>
    public void CarAct()
    {
        foreach (var item in Cars)
        {
            item.gameObject.GetComponent<Rigidbody>().isKinematic = !enabled;
        }
        
    }
}
