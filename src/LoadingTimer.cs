/*
 * Plays a loading intro whose animation events drive two sounds and, at the end, hide the parent
 * and enable the sound object, skipping the intro when the static counter is one.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingTimer : MonoBehaviour {

	public GameObject SoundObj;
	public AudioClip otherClip;
	 AudioSource audio;

	// Use this for initialization
	public static int iterator = 0;
	void Start () {
		if (iterator == 1) {
			SoundObj.SetActive (true);
			print ("Menu Ads");
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
	public void Play1Sound(){
		audio = GetComponent<AudioSource> ();
		audio.Play ();
	}
	/// <summary>
	/// Relies on Play1Sound having run first to assign audio.
	/// </summary>
	public void Play2Sound(){
		
		audio.volume = 0.5f;
		audio.clip= otherClip;
		audio.Play ();
	}
	public void EndAnimation(){
		gameObject.transform.parent.gameObject.SetActive(false);
		SoundObj.SetActive (true);
		iterator++;
		print ("MenuCall1");
	
	}
}
