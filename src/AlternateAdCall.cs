using UnityEngine.Advertisements;
using GssAdSdk;

/// <summary>
/// Shows an interstitial, taking turns between the GSS ads and Unity Ads.
/// </summary>
public static class AlternateAdCall {
	static bool UnityTurn;
	public static void CallInterstitialAd(string placement){
		if(UnityTurn && Advertisement.isReady())
			Advertisement.Show();
		else
			TenlogixAds.getInterstitial(placement);
		UnityTurn=!UnityTurn;
	}
}
