/*
 * On start, flags game over, unparents itself, waits three seconds, then hides the train and shows
 * the game-over dialog plus the text at index GameOverTextType.
 */
using UnityEngine;
using System.Collections;

public class FailCamera : MonoBehaviour {
	public GameObject GameOverDialog,Train;
	public GameObject[] GameOverTexts;
	public static int GameOverTextType;
	public static bool isGameOver;
	public string sceneName;
	// Use this for initialization
	void Start () {
		StartCoroutine(GameOver());
	}
	IEnumerator GameOver () {
		isGameOver=true;
		gameObject.transform.parent=null;
		if(sceneName=="desert")
			yield return new WaitForSeconds(3f);
		else
			yield return new WaitForSeconds(3f);
		Train.SetActive(false);
		GameOverDialog.SetActive(true);
		GameOverTexts[GameOverTextType].SetActive(true);
	}
}
