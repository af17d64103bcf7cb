using System.IO;
using System.Linq;
using GssAdSdk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static DesertLevel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, each on a clean scene of the engine stand-in.
public class JobTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance per test, so this runs before each one. Statics it does not
	/// reset, such as PlayerPrefs or LoadingTimer.iterator, are set by the tests that rely on them.
	/// </summary>
	public JobTests () {
		Engine.Scene.Clear();
		Time.timeScale = 1;
		Stations.cityStationDone = GamePlayScript.isPaused = false;
		// Debug.Log writes to Console, so ad stub lines land in output for the Matches checks.
		System.Console.SetOut(output);
	}

	/// <summary>
	/// The tag may be null where the script looks at the name instead, as with Platform, Station or
	/// StationCaution. The new Collider is the message argument.
	/// </summary>
	static void Send (Component to, string message, string tag, string name = "Trigger") {
		var other = Make(name);
		other.tag = tag;
		to.gameObject.SendMessage(message, other.AddComponent<Collider>());
	}
	/// <summary>
	/// Round keeps the count whole when seconds times 10 is not exact in float, so 2.4 s gives 24
	/// frames.
	/// </summary>
	static void Run (float seconds) {
		for (int frame = 0; frame < System.Math.Round(seconds * 10); frame++)
			Engine.Frame(0.1f);
	}
	/// <summary>
	/// Three objects with only the last one active give "001".
	/// </summary>
	static string Shown (params GameObject[] objects) => string.Concat(objects.Select(shown => shown.activeSelf ? 1 : 0));
	static GameObject[] Cameras (GameObject more) => Stations.AllCameras.Select(camera => camera.gameObject).Append(more).ToArray();

	// The example's desert level, set for the given scene and woken by one frame.
	static DetectSpeedOnCurve Level (string scene = "desert", float speed = 10) {
		var detect = DesertLevel.Build(speed);
		detect.sceneName = scene;
		detect.Jungle = scene == "jungle";
		Engine.Frame(0.02f);
		return detect;
	}
	static GamePlayScript Game () {
		Level();
		return GameObject.Find("Game Play").GetComponent<GamePlayScript>();
	}

	[Fact]
	public void ButtonSoundPlaysOnlyWhileSoundIsOn () {
		Level();
		var click = GameObject.Find("ButtonSound").GetComponent<AudioSource>();
		ButtonsSound.Play();
		// LoadLevel drops every object not kept, so the ButtonSound object must survive.
		Application.LoadLevel(1);
		Assert.True(click.isPlaying && Engine.Scene.Contains(click.gameObject));
		click.isPlaying = ButtonsSound.SoundOn = false;
		ButtonsSound.Play();
		Assert.False(click.isPlaying);
	}

	[Fact]
	public void CautionTextHidesAfterItsFullTimeEachTimeItIsShown () {
		var text = Make("CautionText");
		text.AddComponent<CautionTextTimer>();
		// Twice, to check the timer restarts on each showing: still shown after 2.4 s, hidden by
		// 2.6 s.
		for (int shown = 0; shown < 2; shown++) {
			text.SetActive(true);
			Run(2.4f);
			Assert.True(text.activeSelf);
			Run(0.2f);
			Assert.False(text.activeSelf);
		}
	}

	[Fact]
	public void PassengerWalksToTheTrainAndLeavesAtTheStation () {
		var passenger = Make("Passenger").AddComponent<CharactersFollow>();
		passenger.target = Make("Door").transform;
		passenger.target.position = new Vector3(0, 0, 1);
		passenger.speed = 2;
		// Speed 2 times 0.1 s gives z 0.2 after one frame. Ten more frames would give 2 units, but
		// MoveTowards stops at the door's z 1.
		Engine.Frame(0.1f);
		Assert.Equal(0.2f, passenger.transform.position.z, 3);
		Run(1);
		Assert.Equal(1f, passenger.transform.position.z);
		Send(passenger, "OnTriggerEnter", null, "Platform");
		Assert.True(passenger.gameObject.activeSelf);
		Send(passenger, "OnTriggerEnter", null, "Station");
		Assert.False(passenger.gameObject.activeSelf);
	}

	[Fact]
	public void CongratulationsDialogShowsTheUnityVideo () {
		var ads = Make("UnityAds").AddComponent<UnityAdsSample>();
		Make("CongratesDialog").AddComponent<Congrates>();
		Run(0.2f);
		Assert.Matches("initialised(.|\n)*would show a video ad", output.ToString());
		Application.LoadLevel(2);
		Assert.Contains(ads.gameObject, Engine.Scene);
	}

	[Fact]
	public void OnlyTheTrainEngineSpawnsTheNextTerrain () {
		var terrain = Make("Terrain");
		terrain.transform.position = new Vector3(0, 0, 500);
		var spawner = Make("Spawner").AddComponent<CreateTerrains>();
		spawner.RespectiveTerrain = terrain;
		Send(spawner, "OnTriggerEnter", "Untagged");
		Assert.Null(GameObject.Find("Terrain(Clone)"));
		Send(spawner, "OnTriggerEnter", "Train Engine");
		Assert.Equal(500f, GameObject.Find("Terrain(Clone)").transform.position.z);
	}

	[Fact]
	public void DesertCurveDerailsTheTrainFromSpeed15 () {
		// Speed 14 is just under the limit. Its "1000" means cam1 stays on and the game-over
		// camera off, while 15 gives "0001".
		var detect = Level("desert", 14);
		var car = GameObject.Find("Car").GetComponent<Rigidbody>();
		FailCamera.GameOverTextType = 1;
		Send(detect, "OnTriggerEnter", "Curve");
		Assert.Equal("1000", Shown(Cameras(Stations.GameOverCamera)));
		detect.GetComponent<SWS.splineMove>().speed = 15;
		Send(detect, "OnTriggerEnter", "Curve");
		Assert.Equal("0001", Shown(Cameras(Stations.GameOverCamera)));
		Assert.Null(car.GetComponent<CharacterJoint>());
		Assert.True(car.velocity.z > 0 && car.angularVelocity.z > 0 && Time.timeScale == 0.23f && FailCamera.GameOverTextType == 0);
		Assert.False(GameObject.Find("Train Movement").GetComponent<AudioSource>().enabled);
		// Slow motion scales each 0.1 s frame to 0.1 × 0.23 = 0.023 s of deltaTime, which shortens
		// every coroutine wait. The expected end is time scale 1 and two active explosions.
		Run(1.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2, Engine.Scene.Count(g => g.name == "Explosion(Clone)" && g.activeSelf));
	}

	[Theory]
	[InlineData("city", "Curve")]
	[InlineData("jungle", "Crash")]
	public void CityAndJungleCrashAtTheBarrierUnlessTheStationIsDone (string scene, string trigger) {
		var detect = Level(scene);
		// The city and jungle paths need a mover and a Rigidbody on Train Full, which the desert
		// build does not give it.
		GameObject.Find("Train Full").AddComponent<SWS.splineMove>().gameObject.AddComponent<Rigidbody>();
		detect.BarriorAnim = new[] { Make("Barrier 1"), Make("Barrier 2") };
		detect.BarriorAnim[1].transform.position = new Vector3(0, 0, 300);
		// With the station done, entering the trigger is harmless and leaving it clears the flag.
		// The second entry crashes, with the explosion at the second barrier's z 300.
		Stations.cityStationDone = true;
		Send(detect, "OnTriggerEnter", trigger);
		Assert.False(Stations.GameOverCamera.activeSelf);
		Send(detect, "OnTriggerExit", trigger);
		Assert.False(Stations.cityStationDone);
		Send(detect, "OnTriggerEnter", trigger);
		Assert.Equal(300f, GameObject.Find("Explosion(Clone)").transform.position.z);
		Assert.True(Stations.GameOverCamera.activeSelf);
	}

	[Fact]
	public void CautionTriggersShowTheirTextsAndStartTheBarriersOutsideTheJungle () {
		var detect = Level("city");
		detect.StationCaution = Make("StationCaution", null, false);
		var barriers = new[] { Make("Barrier 1").AddComponent<Animator>(), Make("Barrier 2").AddComponent<Animator>() };
		detect.BarriorAnim = barriers.Select(barrier => barrier.gameObject).ToArray();
		// Both animators start disabled so each StationCaution entry shows which barrier it
		// starts: the first starts barrier 0, the second barrier 1.
		barriers[0].enabled = barriers[1].enabled = false;
		Send(detect, "OnTriggerEnter", "Caution");
		Send(detect, "OnTriggerEnter", null, "StationCaution");
		Assert.True(detect.CautionText.activeSelf && detect.StationCaution.activeSelf && barriers[0].enabled && !barriers[1].enabled);
		Send(detect, "OnTriggerEnter", null, "StationCaution");
		Assert.True(barriers[1].enabled);
		// In the jungle, StationCaution still shows its text.
		detect.Jungle = true;
		detect.StationCaution.SetActive(false);
		Send(detect, "OnTriggerEnter", null, "StationCaution");
		Assert.True(detect.StationCaution.activeSelf);
	}

	[Fact]
	public void GameOverCameraShowsTheDialogAndChosenTextThreeSecondsOn () {
		Level();
		var fail = Stations.GameOverCamera.GetComponent<FailCamera>();
		// A second text lets GameOverTextType 1 pick index 1.
		fail.GameOverTexts = fail.GameOverTexts.Append(Make("Text 1", null, false)).ToArray();
		FailCamera.GameOverTextType = 1;
		Stations.GameOverCamera.SetActive(true);
		Engine.Frame(0.1f);
		Assert.True(fail.transform.parent == null && FailCamera.isGameOver);
		// After 2.9 s in all, only the train shows. At 3.2 s the train is hidden and the dialog
		// and text 1 are shown.
		Run(2.8f);
		Assert.Equal("1000", Shown(fail.Train, fail.GameOverDialog, fail.GameOverTexts[0], fail.GameOverTexts[1]));
		Run(0.3f);
		Assert.Equal("0101", Shown(fail.Train, fail.GameOverDialog, fail.GameOverTexts[0], fail.GameOverTexts[1]));
	}

	[Fact]
	public void PauseNearlyStopsTimeAndResumeUndoesIt () {
		var game = Game();
		var track = GameObject.Find("Train Movement").GetComponent<AudioSource>();
		game.pauseButton();
		// Either ad stub's line is accepted, since the interstitial may come from either service.
		Assert.Matches("interstitial \"Pause\"|Unity Ads: would show", output.ToString());
		Assert.True(GamePlayScript.isPaused && Time.timeScale < 0.001f && game.pauseDialog.activeSelf && !track.enabled);
		game.resume();
		Assert.True(!GamePlayScript.isPaused && Time.timeScale == 1 && !game.pauseDialog.activeSelf && track.enabled);
	}

	[Fact]
	public void RestartLoadsTheChosenLevelAndHomeTheMenu () {
		Load.LevelToLoad = 4;
		// Load sat on an inactive object and was never woken, so activating it leaves its
		// OnEnable, and with it LoadLevel, to the next Frame. LoadLevel clears the scene, so the
		// second Game() builds the level again.
		Game().restart();
		Engine.Frame(0.1f);
		Assert.Equal(4, Application.loadedLevel);
		Game().home();
		Engine.Frame(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelCompleteFailAndNext () {
		var game = Game();
		game.levelComplete();
		game.levelFail();
		Assert.True(game.levelCompleted.activeSelf && game.levelFailed.activeSelf && Time.timeScale < 0.001f);
		game.unlockNextLevelNum = 3;
		game.nextButton();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevel", 0));
	}

	[Fact]
	public void HornLightsAndCameraButtonsWorkUnlessPaused () {
		var game = Game();
		var horn = GameObject.Find("Horn").GetComponent<AudioSource>();
		var click = GameObject.Find("ButtonSound").GetComponent<AudioSource>();
		var views = Cameras(GameObject.Find("Spotlight"));
		game.TrainHorn();
		Assert.True(horn.isPlaying && click.isPlaying);
		click.isPlaying = false;
		game.TrainHorn();
		Assert.False(click.isPlaying);
		horn.isPlaying = ButtonsSound.SoundOn = false;
		game.TrainHorn();
		Assert.False(horn.isPlaying);
		// Each pass advances the camera and flips the light. The fourth flag is the spotlight, and
		// the light button's sprite must follow it.
		foreach (var shown in new[] { "0100", "0011", "1000", "0101" }) {
			game.ToggleCamera();
			game.lightsToggle();
			Assert.Equal(shown, Shown(views));
			Assert.Same(shown[3] == '1' ? game.trainLightOn : game.trainLightOFF, game.trainlightButton.GetComponent<Image>().sprite);
		}
		// While paused, none of the three buttons changes anything.
		ButtonsSound.SoundOn = GamePlayScript.isPaused = true;
		game.TrainHorn();
		game.lightsToggle();
		game.ToggleCamera();
		Assert.Equal("0101", Shown(views));
		Assert.False(horn.isPlaying);
	}

	[Fact]
	public void LevelStartResetsWhatOutlivedTheLastLevel () {
		// Values left over from a previous level, which starting a level must undo.
		GamePlayScript.isPaused = RenderSettings.fog = FailCamera.isGameOver = true;
		Time.timeScale = 0.5f;
		Stations.PassengerStationsCount = 3;
		Game();
		Assert.False(GamePlayScript.isPaused || RenderSettings.fog || FailCamera.isGameOver);
		Assert.True(Time.timeScale == 1 && Stations.PassengerStationsCount == 0);
	}

	[Fact]
	public void SplashPlaysItsSoundsOnceAndLaterVisitsSkipIt () {
		// The static counter is reset so the first visit plays the splash; the second visit must
		// skip it after one frame.
		LoadingTimer.iterator = 0;
		for (int visit = 0; visit < 2; visit++) {
			var screen = Make("LoadingScreen");
			var timer = Make("Loading", screen).AddComponent<LoadingTimer>();
			var sound = timer.gameObject.AddComponent<AudioSource>();
			timer.SoundObj = Make("MenuSound", null, false);
			timer.otherClip = new AudioClip();
			Engine.Frame(0.1f);
			if (visit == 0) {
				Assert.Equal("10", Shown(screen, timer.SoundObj));
				timer.gameObject.SendMessage("Play1Sound");
				Assert.True(sound.isPlaying);
				timer.gameObject.SendMessage("Play2Sound");
				Assert.True(sound.volume == 0.5f && sound.clip == timer.otherClip);
				timer.gameObject.SendMessage("EndAnimation");
			}
			Assert.Equal("01", Shown(screen, timer.SoundObj));
		}
	}

	[Fact]
	public void BoardedPassengersGiveBackTheControlsAndCompleteTheStation () {
		Level();
		var boarding = Make("PassengersAnim").AddComponent<PassengersDone>();
		boarding.OnScreenButtons = Make("OnScreenButtons", null, false);
		boarding.SliderHint = Make("SliderHint", null, false);
		boarding.gameObject.SendMessage("PassengersAnimEnd");
		Assert.Equal("110", Shown(boarding.OnScreenButtons, boarding.SliderHint, boarding.gameObject));
		Run(0.2f);
		// Stations.Update turns the filled bar into a done station once, taking the count from the
		// 0 set at level start to 1.
		Assert.True(Stations.cityStationDone && !Stations.BarFilled && Stations.PassengerStationsCount == 1);
	}

	[Fact]
	public void LevelSelectionAsksForItsBannerAndInterstitial () {
		Make("LevelSelection").AddComponent<levelsAds>();
		Engine.Frame(0.1f);
		Assert.Contains("banner \"LevelSelection\" at position " + TenlogixAds.BannerTopLeftPosition, output.ToString());
		Assert.Matches("interstitial \"LevelSelection\"|Unity Ads: would show", output.ToString());
	}

	[Fact]
	public void WatchedRewardedVideoAdds500ToTheSavedCoins () {
		// PlayerPrefs keeps values across tests, so the starting coins are set here, and 200 + 500
		// gives 700.
		PlayerPrefs.SetInt("Coins", 200);
		var coins = Make("coinsText").AddComponent<Text>();
		var shop = Make("Shop").AddComponent<rewardedVideoSc>();
		Engine.Frame(0.1f);
		Assert.Equal("200", coins.text);
		shop.EarnCoinsClicked();
		Assert.True(PlayerPrefs.GetInt("Coins", 0) == 700 && coins.text == "700");
	}
}
