// Stand-in for the GSS ad SDK: there is no ad service here, so it shows nothing and prints one line
// saying what it would show. A rewarded video counts as watched to the end.
using UnityEngine;

namespace GssAdSdk {
	public interface IuserInIcentivizedCallback {
		void incentivizeUsers ();
	}

	public static class TenlogixAds {
		public const int BannerTopLeftPosition = 0;

		public static void getBanner (string placement, int position, bool show) {
			Debug.Log("GSS ads: would show banner \"" + placement + "\" at position " + position);
		}
		public static void getInterstitial (string placement) {
			Debug.Log("GSS ads: would show interstitial \"" + placement + "\"");
		}
		public static void showVideoAd (IuserInIcentivizedCallback callback) {
			Debug.Log("GSS ads: would show a rewarded video");
			if (callback != null)
				callback.incentivizeUsers();
		}
	}
}
