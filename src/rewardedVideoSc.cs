/*
 * Shows the saved coin total and rewards video viewers: EarnCoinsClicked passes this object as the
 * callback, and incentivizeUsers adds coins and refreshes the label.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GssAdSdk;

public class rewardedVideoSc : MonoBehaviour , IuserInIcentivizedCallback {

    void Start()
    {
        GameObject.Find("coinsText").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins", 0).ToString();
    }

    void Update()
    {
    }


	public void incentivizeUsers() {
		 // A missing key counts as 0; 1200 coins become 1700.
		 PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) + 500);
		GameObject.Find ("coinsText").GetComponent<Text> ().text = PlayerPrefs.GetInt ("Coins", 0).ToString ();
	}

	public void EarnCoinsClicked()
	{
		TenlogixAds.showVideoAd (this);
	}
}
