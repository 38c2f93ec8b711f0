/*
 * Drives the in-game car's reactions to trigger and collision tags, using the car's own Rigidbody
 * and transform. Check1, Check2 and Check3 form a loop: each one mutes audio, freezes the body and
 * swaps the active checkpoint marker. A coroutine then waits five seconds, moves the car to the
 * next spawn point and releases it half a second later. Race tags share two counters, one for
 * wrong-direction hits and one for finish-line passes, and the Lap tag reads the second counter to
 * show lap indicators. Crate hits add to the static Hit score and to the coins stored in
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameControl : MonoBehaviour
{
    public GameObject DoomText;
    public GameObject FailPanel;
    public GameObject RaceEndPoint;
    public GameObject WinPanel;
    public GameObject LoadingPanel;
    public GameObject CheckPoint1;
    public GameObject CheckPoint2;
    public GameObject CheckPoint3;
    public GameObject CheckPointLevel1;
    public GameObject CheckPointLevel2;
    public GameObject CheckPointLevel3;
    public GameObject DestroyPanel;
    public GameObject CheckPanel;
    public GameObject RacePanel;
    public GameObject RaceFailPanel;
    public GameObject RaceWinPanel;
    public GameObject WrongDirection;
    public GameObject Lap2;
    public GameObject Lap3;
    public GameObject FinishLap;
    /// <summary>
    /// Both counters start at zero whenever this component is created.
    /// </summary>
    int WrongDirectionHits;
    int FinishPasses;
    public Text HitScore;
    /// <summary>
    /// Static, so the crate score is shared by every instance, and nothing in this class resets it.
    /// </summary>
    public static int Hit;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The label is only refreshed while LevelManager.timing is set, but HitCrate also writes
        // it directly.
        if (LevelManager.timing)
        {
            HitScore.text = "$ "+Hit.ToString();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Check1")
        {
            // Shows an AdMob interstitial only when one is already loaded, then requests the next
            // so a later checkpoint can show one too.
            if (AdsManager.Instance.IsInterstitialReady())
            {
                AdsManager.Instance.ShowAdmobInterstitial();
                AdsManager.Instance.RequestInterstitial();
            }

            LoadingPanel.SetActive(true);
            // The markers hand off in a ring: Check1 activates the level 2 marker, Check2 the
            // level 3 marker, and Check3 wraps back to level 1.
            CheckPointLevel1.SetActive(false);
            CheckPointLevel2.SetActive(true);
            AudioListener.volume = 0;
            // isKinematic takes this component's enabled flag, so the car is frozen in place
            // during the loading wait; CarAct later assigns the negation.
            gameObject.GetComponent<Rigidbody>().isKinematic = enabled;
            StartCoroutine(Loading1());
        }
        if (other.gameObject.tag == "Check2")
        {
            if (AdsManager.Instance.IsInterstitialReady())
            {
                AdsManager.Instance.ShowAdmobInterstitial();
                AdsManager.Instance.RequestInterstitial();
            }
            LoadingPanel.SetActive(true);
            CheckPointLevel2.SetActive(false);
            CheckPointLevel3.SetActive(true);
            AudioListener.volume = 0;
            gameObject.GetComponent<Rigidbody>().isKinematic = enabled;
            StartCoroutine(Loading2());
        }
        if (other.gameObject.tag == "Check3")
        { 
            if (AdsManager.Instance.IsInterstitialReady())
            {
                AdsManager.Instance.ShowAdmobInterstitial();
                AdsManager.Instance.RequestInterstitial();
            }
            LoadingPanel.SetActive(true);
            CheckPointLevel3.SetActive(false);
            CheckPointLevel1.SetActive(true);
            AudioListener.volume = 0;
            gameObject.GetComponent<Rigidbody>().isKinematic = enabled;
            StartCoroutine(Loading3());
        }
        // Destroy, CheckMode and Race each show their own info panel, and DPO hides all three
        // together seven seconds later.
        if (other.gameObject.tag == "Destroy")
        {
            DestroyPanel.SetActive(true);
            Invoke("DPO",7);
        }
        if (other.gameObject.tag == "CheckMode")
        {
            CheckPanel.SetActive(true);
            Invoke("DPO", 7);
        }
        if (other.gameObject.tag == "Race")
        {
            RacePanel.SetActive(true);
            Invoke("DPO", 7);
        }
        if (other.gameObject.tag == "Fail")
        {
            // Ads are tried in order: Heyzap, then Unity Ads, then AdMob, and at most one is
            // shown. Only the Heyzap branch fetches a replacement.
            AdsManager.Instance.HideAllBanner();
            AdsManager.Instance.ShowMediumRectBottomRight();
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.Show();
                Heyzap.HZInterstitialAd.Fetch();
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (AdsManager.Instance.IsInterstitialReady())
            {
                AdsManager.Instance.ShowAdmobInterstitial();
            }
            FailPanel.SetActive(true);
            gameObject.SetActive(false);
            AudioListener.volume = 0;
        }
        if (other.gameObject.tag == "HitCrate")
        {
            Hit += 100;
            HitScore.text = "$ " + Hit.ToString();
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first crate ever collected
            // stores 100 coins.
            PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+100);
        }
        if (other.gameObject.tag == "RaceFail")
        {
            // The warning shows on every entry and WrongD hides it after five seconds, but the
            // fail panel appears only when the count is exactly 2.
            WrongDirectionHits++;
            WrongDirection.SetActive(true);
            Invoke("WrongD", 5);
            if (WrongDirectionHits == 2)
            {
                RaceFailPanel.SetActive(true);
            }
        }
        if (other.gameObject.tag == "RaceWinning")
        {
            // Each crossing hides both lap indicators. The Lap trigger then shows Lap2 after one
            // crossing, Lap3 after two and FinishLap after three, and the fourth crossing wins.
            FinishPasses++;
            Debug.Log(FinishPasses);
            Lap2.SetActive(false);
            Lap3.SetActive(false);
            if (FinishPasses == 4)
            {
                RaceWinPanel.SetActive(true);
                // Disabling the end collider stops FinishPasses from climbing past 4 and running the
                // win again.
                RaceEndPoint.GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(RacePan());
            }
        }
        if (other.gameObject.tag == "Lap")
        {
            if (FinishPasses == 1)
            {
                Lap2.SetActive(true);
            }
            if (FinishPasses == 2)
            {
                Lap3.SetActive(true);
            }
            if (FinishPasses == 3)
            {
                FinishLap.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Runs two seconds after RaceWinPanel appears. Ads are tried in order Unity Ads, Heyzap, then
    /// AdMob, with at most one shown. Afterwards WinPanel opens, 1000 coins are added to
    /// PlayerPrefs and audio is muted.
    /// </summary>
    IEnumerator RacePan()
    {
        yield return new WaitForSeconds(2);
        AdsManager.Instance.HideAllBanner();
        AdsManager.Instance.ShowMediumRectBottomRight();
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
       else if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
            Heyzap.HZInterstitialAd.Fetch();
        }
        else if (AdsManager.Instance.IsInterstitialReady())
        {
            AdsManager.Instance.ShowAdmobInterstitial();
        }
        WinPanel.SetActive(true);
        PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+1000);
        AudioListener.volume = 0;
    }
    public void WrongD()
    {
        WrongDirection.SetActive(false);
    }
    /// <summary>
    /// One timeout serves all three info panels. Hiding a panel that is already hidden does
    /// nothing, so it works whichever panel was shown.
    /// </summary>
    public void DPO()
    {
        DestroyPanel.SetActive(false);
        CheckPanel.SetActive(false);
        RacePanel.SetActive(false);
    }
    /// <summary>
    /// Loading1, Loading2 and Loading3 differ only in their target: Check1 sends the car to
    /// CheckPoint2, Check2 to CheckPoint3 and Check3 to CheckPoint1. Audio is restored before the
    /// move.
    /// </summary>
    IEnumerator Loading1()
    {
        yield return new WaitForSeconds(5f);
        LoadingPanel.SetActive(false);
        AudioListener.volume = 1;
        transform.position = CheckPoint2.transform.position;
        transform.rotation = CheckPoint2.transform.rotation;
        // The body stays kinematic for another half second after the teleport, then CarAct
        // releases it.
        Invoke("CarAct",0.5f);
    }
    IEnumerator Loading2()
    {
        yield return new WaitForSeconds(5f);
        LoadingPanel.SetActive(false);
        AudioListener.volume = 1;
        transform.position = CheckPoint3.transform.position;
        transform.rotation = CheckPoint3.transform.rotation;
        Invoke("CarAct", 0.5f);
    }
    IEnumerator Loading3()
    {
        yield return new WaitForSeconds(5f);
        LoadingPanel.SetActive(false);
        AudioListener.volume = 1;
        transform.position = CheckPoint1.transform.position;
        transform.rotation = CheckPoint1.transform.rotation;
        Invoke("CarAct", 0.5f);
    }
    /// <summary>
    /// Assigns !enabled, which is false while this component is enabled, so the frozen Rigidbody is
    /// released.
    /// </summary>
    public void CarAct()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = !enabled;
    }
    /// <summary>
    /// Doom is handled as a physical collision, not a trigger, and its text hides itself after
    /// three seconds.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Doom")
        {
            DoomText.SetActive(true);
            Invoke("DoomTextOff",3);
        }
    }
    public void DoomTextOff()
    {
        DoomText.SetActive(false);
    }
}
