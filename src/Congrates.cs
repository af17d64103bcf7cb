/*
 * Asks the UnityAds object to show a video as this object awakes.
 */
using UnityEngine;

public class Congrates : MonoBehaviour {

	void Awake(){
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
	}

	void Update () {
	
	}
}
