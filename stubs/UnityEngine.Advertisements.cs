// Stand-in for the Unity Ads SDK: there is no ad service here, so it shows nothing and prints one
// line saying what it would show.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string gameId, bool testMode) {
			initialized = true;
			Debug.Log("Unity Ads: initialised for " + gameId);
		}
		public static bool isReady () {
			return initialized;
		}
		public static void Show () {
			Debug.Log("Unity Ads: would show a video ad");
		}
	}
}
