/*
 * Plays the shared button click on the object named ButtonSound, only while static SoundOn is set.
 */
using UnityEngine;

public class ButtonsSound : MonoBehaviour {
	public static bool SoundOn;
	// Use this for initialization
	void Start () {
		SoundOn = true;
		DontDestroyOnLoad(transform.gameObject);
	}
	public static void Play(){
		if(SoundOn){
			GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		}
	}
	
}
