/*
 * Counts how often each of four opponent-tagged colliders enters this trigger. On an opponent's
 * fourth entry it shows LoosePanel, disables the EndPoint collider and starts Loose. After two
 * seconds Loose hides all banners and shows the bottom-right medium rectangle. It then shows one
 * interstitial, trying Heyzap, then Unity Ads, then AdMob. Finally it opens LooseMainPanel and
 * mutes audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RacingScript : MonoBehaviour
{

    public GameObject LoosePanel;
    public GameObject EndPoint;
    public GameObject LooseMainPanel;
	int Oppo1Passes = 0;
	int Oppo2Passes = 0;
	int Oppo3Passes = 0;
	int Oppo4Passes = 0;

    // Use this for initialization
    void Start()
    {


    }
	

    // Update is called once per frame
    void Update()
    {

    }
	
	//Loose
	public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Oppo1")
		{
			Oppo1Passes++;
			// The test is == 4, so only the fourth entry fires: a fifth entry by the same opponent
			// does nothing, but another opponent reaching four starts Loose again.
			if(Oppo1Passes == 4)
			{
				LoosePanel.SetActive(true);
				EndPoint.GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(Loose());
			}
		}
		if (other.gameObject.tag == "Oppo2")
		{
			Oppo2Passes++;
			if(Oppo2Passes == 4)
			{
				LoosePanel.SetActive(true);
				EndPoint.GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(Loose());
			}
		}
		
		if (other.gameObject.tag == "Oppo3")
		{
			Oppo3Passes++;
			if(Oppo3Passes == 4)
			{
				LoosePanel.SetActive(true);
				EndPoint.GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(Loose());
			}
		}
		
		if (other.gameObject.tag == "Oppo4")
		{
			Oppo4Passes++;
			if(Oppo4Passes == 4)
			{
				LoosePanel.SetActive(true);
				EndPoint.GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(Loose());
			}
		}
		
    }

    IEnumerator Loose()
    {
        yield return new WaitForSeconds(2f);
        //AdsX
        AdsManager.Instance.HideAllBanner();
        AdsManager.Instance.ShowMediumRectBottomRight();
        // The else-if chain shows at most one interstitial, the first ready in this order.
        if (Heyzap.HZInterstitialAd.IsAvailable()) {
		Heyzap.HZInterstitialAd.Show();
		Heyzap.HZInterstitialAd.Fetch();
        }
        else if (UnityEngine.Advertisements.Advertisement.IsReady()) {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        else if (AdsManager.Instance.IsInterstitialReady()) {
		AdsManager.Instance.ShowAdmobInterstitial();

        }
       //AdsEnded
        LooseMainPanel.SetActive(true);
        // AudioListener.volume is global, so all game audio stays silent until other code raises
        // it.
        AudioListener.volume = 0f;
    }
}
