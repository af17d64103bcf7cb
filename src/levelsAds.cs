/*
 * Requests a top-left banner and an interstitial when the level selection scene starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GssAdSdk;

public class levelsAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print ("asd" + gameObject.name);
		TenlogixAds.getBanner("LevelSelection", TenlogixAds.BannerTopLeftPosition, true);
		AlternateAdCall.CallInterstitialAd ("LevelSelection");
	}
	void Update(){
	}
	}
