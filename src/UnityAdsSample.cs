/*
 * Keeps this object across scene loads, initializes Unity Ads at startup, and on request shows an
 * ad once ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAdsSample : MonoBehaviour {

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
    }
	void Update () {
	}

    public void ShowUnityVideo()
    {
        StartCoroutine(ShowAdWhenReady());
    }

    IEnumerator ShowAdWhenReady()
    {
        // Polls each frame, with no timeout.
        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }

}
