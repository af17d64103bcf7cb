/*
 * Handles the in-game buttons: pause and resume, restart, home, level complete and fail, next
 * level, horn, train light and camera switching. Start looks up three cameras and a spotlight
 * under TrainMechinaics.train. OnEnable resets the pause flag, fog, game-over state and time
 * scale. Pausing sets a near-zero time scale and mutes the train movement audio, and resume
 * restores both. The light and camera buttons step counters that wrap back to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour {
    public string SceneName;
    /// <summary>
    /// lightCounter alternates between 1, light off, and 2, light on and reset to 0; cameraCounter
    /// steps 1, 2, 3 and then resets to 0.
    /// </summary>
    int lightCounter, cameraCounter;

    public static bool isPaused = false;
    public GameObject levelCompleted, levelFailed;
    public GameObject pauseDialog;

    public GameObject trainlightButton;
    public Sprite trainLightOn, trainLightOFF;

    GameObject CameraAtPosition1, CameraAtPosition2, CameraAtPosition3;
    GameObject trainLight;

    public GameObject LoadingScene;
    public int unlockNextLevelNum;
	void Start () {
		CameraAtPosition1 = TrainMechinaics.train.transform.FindChild("cam1").gameObject;
        CameraAtPosition2 = TrainMechinaics.train.transform.FindChild("cam2").gameObject;
        CameraAtPosition3 = TrainMechinaics.train.transform.FindChild("cam3").gameObject;
        trainLight = TrainMechinaics.train.transform.FindChild("Spotlight").gameObject;

        // Resets the static passenger station count at the start of each level.
        Stations.PassengerStationsCount = 0;
	}
    void OnEnable() {
        isPaused = false;
		RenderSettings.fog=false;
		FailCamera.isGameOver=false;
        Time.timeScale = 1f;

    }
    // Update is called once per frame	
	void Update () {
	}
    //pause button calss
    public void pauseButton() {
        // Requests an interstitial ad through AlternateAdCall with the Pause argument before
        // freezing the game.
        AlternateAdCall.CallInterstitialAd("Pause");     
        ButtonsSound.Play();
        isPaused = true;
        Time.timeScale = 0.00000001f;
        pauseDialog.SetActive(true);
        GameObject.Find("Train Movement").GetComponent<AudioSource>().enabled = false;
    }
    public void resume() {
        ButtonsSound.Play();
        isPaused = false;
        Time.timeScale = 1f;
        pauseDialog.SetActive(false);
        GameObject.Find("Train Movement").GetComponent<AudioSource>().enabled = true;
    }

    //restart the level
    public void restart() {
        ButtonsSound.Play();
        // Unlike home, this does not set Load.LevelToLoad before showing the loading screen.
        LoadingScene.SetActive(true);
    }

    //goto the home screen
    public void home() {
        ButtonsSound.Play();
        // Sets the level to load to index 1 before the loading screen appears.
        Load.LevelToLoad = 1;
        LoadingScene.SetActive(true);
    }
    public void levelComplete() {
        ButtonsSound.Play();
        levelCompleted.SetActive(true);
    }
    public void levelFail() {
        // No click sound here, and time is slowed to almost nothing behind the fail dialog.
        Time.timeScale = 0.000000001f;
        levelFailed.SetActive(true);
    }
    public void nextButton() {
        ButtonsSound.Play();
        // Stores unlockNextLevelNum under the UnlockLevel key after requesting scene index 2.
        Application.LoadLevel(2);
		PlayerPrefs.SetInt("UnlockLevel",unlockNextLevelNum);
    }

    IEnumerator hideDelay() {
        yield return new WaitForSeconds(1.5f);
    }

    //train horn sound on button clicl in game play scene
    public void TrainHorn() {
        // The horn sounds only when it isn't already playing, the game isn't paused and sound is
        // on, so repeated presses don't restart it.
        if (!GameObject.Find("Horn").GetComponent<AudioSource>().isPlaying && !isPaused && ButtonsSound.SoundOn) {

            ButtonsSound.Play();
            GameObject.Find("Horn").GetComponent<AudioSource>().Play();
        }
    }
    public void lightsToggle() {
        if (!isPaused) {
            ButtonsSound.Play();
            lightCounter++;
            // Starting from 0, the first press turns the light off and the second turns it back
            // on, so the light is expected to start on.
            if (lightCounter == 1) {
                trainlightButton.GetComponent<Image>().sprite = trainLightOFF;
                trainLight.SetActive(false);

            }

            if (lightCounter == 2) {
                trainlightButton.GetComponent<Image>().sprite = trainLightOn;

                trainLight.SetActive(true);
                lightCounter=0;
            }
        }
    }
    //Change the camera position
    public void ToggleCamera() {
        if (!isPaused) {
            ButtonsSound.Play();
            cameraCounter++;
            // The sequence expects cam1 active at start: presses one, two and three switch to
            // cam2, cam3 and back to cam1.
            if (cameraCounter == 1) {
                CameraAtPosition1.SetActive(false);
                CameraAtPosition2.SetActive(true);
            }
            else if (cameraCounter == 2) {
                CameraAtPosition2.SetActive(false);
                CameraAtPosition3.SetActive(true);
            }
            else if (cameraCounter == 3) {
                CameraAtPosition3.SetActive(false);
                CameraAtPosition1.SetActive(true);
                cameraCounter = 0;
            }
        }
    }

}
