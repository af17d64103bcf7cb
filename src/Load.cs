using UnityEngine;

public class Load : MonoBehaviour {
	public static int LevelToLoad;
	// Loads the chosen level whenever the loading screen is shown.
	void OnEnable () {
		Application.LoadLevel(LevelToLoad);
	}
}
