// Plays the desert level the way Unity would load its scene: builds the level's objects with the
// game's components, runs frames on the engine stand-in, sends the engine into the caution and
// curve triggers as physics would, and prints what a player would see each second.
// Usage: dotnet run --project example [train speed, default 20]
using System;
using System.Linq;
using UnityEngine;

// Reads the speed with float.Parse, so a non-numeric argument throws before anything is built. It
// places two trigger objects on the track at z 40 and z 100, then steps 130 frames of 0.1 s. After
// each frame, each trigger the engine has reached or passed is delivered once to the engine's
// components and dropped. At the curve the run reports whether the game-over camera came on.
float speed = args.Length > 0 ? float.Parse(args[0]) : 20;
var detect = DesertLevel.Build(speed);
var train = GameObject.Find("Train Full");
var car = GameObject.Find("Car");
// The Collider is what OnTriggerEnter receives, and the game reads the trigger's tag through it.
var triggers = new[] { ("Caution", 40f), ("Curve", 100f) }.Select(trigger => {
	var made = DesertLevel.Make(trigger.Item1 + " Trigger");
	made.tag = trigger.Item1;
	made.transform.position = new Vector3(0, 0, trigger.Item2);
	return made.AddComponent<Collider>();
}).ToList();
string Shown (GameObject shown) => shown.activeSelf ? "shown" : "hidden";

Console.WriteLine($"Desert level, train speed {speed}; the curve is at z 100");
for (int frame = 1; frame <= 130; frame++) {
	// Frame scales the 0.1 s by Time.timeScale, so slow motion also slows the train's movement per
	// frame.
	Engine.Frame(0.1f);
	// At speed 20 and time scale 1 the engine gains 2 units of z a frame, so it reaches the
	// caution trigger on frame 20. ToList copies the matches because the loop removes from
	// triggers, and that removal stops a trigger from firing again.
	foreach (var trigger in triggers.Where(trigger => trigger.transform.position.z <= detect.transform.position.z).ToList()) {
		triggers.Remove(trigger);
		detect.gameObject.SendMessage("OnTriggerEnter", trigger);
		Console.WriteLine($"   the engine enters the {trigger.tag} trigger");
		// Stations.Awake set GameOverCamera on the first frame. Whether that camera is active
		// right after the curve message separates a derailment from a safe pass.
		if (trigger.tag == "Curve")
			Console.WriteLine(Stations.GameOverCamera.activeSelf
				? $"   DERAILED: car joint {(car.GetComponent<CharacterJoint>() == null ? "removed" : "kept")}, car pushed to z velocity {car.GetComponent<Rigidbody>().velocity.z:0} and spun at {car.GetComponent<Rigidbody>().angularVelocity.z:0}, slow motion x{Time.timeScale}, game-over camera on"
				: "   the train takes the curve");
	}
	// Ten frames of 0.1 s make one second of unscaled frame time. Explosions are counted by the
	// (Clone) suffix that Instantiate gives copies.
	if (frame % 10 == 0)
		Console.WriteLine($"{frame / 10,2} s: train at z {detect.transform.position.z,5:0.0}, caution text {Shown(detect.CautionText)}, time scale {Time.timeScale}, explosions {Engine.Scene.Count(g => g.name == "Explosion(Clone)")}, train {Shown(train)}, game-over dialog {Shown(detect.GameOverDialog)}");
}

// The desert level's objects as its scene holds them, with the game's components and their fields
// set as the scene sets them. The tests play this level too.
public static class DesertLevel {
	/// <summary>
	/// The parent is set before SetActive, so activeInHierarchy already sees it. The constructor
	/// has added the object to Engine.Scene.
	/// </summary>
	public static GameObject Make (string name, GameObject parent = null, bool active = true) {
		var made = new GameObject(name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Only creates objects and sets fields; no Awake, Start or Update runs until the caller's
	/// first Engine.Frame.
	/// </summary>
	public static DetectSpeedOnCurve Build (float speed) {
		var train = Make("Train Full");
		var engine = Make("Engine", train);
		engine.tag = "Train Engine";
		engine.AddComponent<TrainMechinaics>();
		var car = Make("Car", train);
		car.transform.position = new Vector3(0, 0, -12);
		car.AddComponent<CharacterJoint>();
		foreach (var part in new[] { engine, car }) {
			part.AddComponent<Rigidbody>().isKinematic = true;
			part.AddComponent<SWS.splineMove>().speed = speed;
		}
		var stations = Make("Stations").AddComponent<Stations>();
		stations.LevelCameras = new[] { "cam1", "cam2", "cam3" }.Select(name => Make(name, engine, name == "cam1").AddComponent<Camera>()).ToArray();
		Make("Spotlight", engine);
		var failCamera = Make("Game Over Camera", engine, false).AddComponent<FailCamera>();
		stations.GameOverCam = failCamera.gameObject;
		failCamera.sceneName = "desert";
		failCamera.Train = train;
		failCamera.GameOverDialog = Make("Game Over Dialog", null, false);
		failCamera.GameOverTexts = new[] { Make("Derailed Text", null, false) };
		foreach (var sound in new[] { "ButtonSound", "Horn", "Train Movement" })
			Make(sound).AddComponent<AudioSource>();
		// Find skips inactive objects, so this depends on ButtonSound having been made active.
		GameObject.Find("ButtonSound").AddComponent<ButtonsSound>();
		Make("Explosion").tag = "Explosion";
		var detect = engine.AddComponent<DetectSpeedOnCurve>();
		detect.sceneName = "desert";
		detect.CautionText = Make("Caution Text", null, false);
		detect.CautionText.AddComponent<CautionTextTimer>();
		detect.GameOverDialog = failCamera.GameOverDialog;
		detect.OnScreenButtons = Make("On Screen Buttons");
		var game = Make("Game Play").AddComponent<GamePlayScript>();
		game.pauseDialog = Make("Pause Dialog", null, false);
		game.levelCompleted = Make("Level Completed", null, false);
		game.levelFailed = Make("Level Failed", null, false);
		game.LoadingScene = Make("Loading Screen", null, false);
		game.LoadingScene.AddComponent<Load>();
		game.trainlightButton = Make("Light Button");
		game.trainlightButton.AddComponent<UnityEngine.UI.Image>();
		game.trainLightOn = new Sprite();
		game.trainLightOFF = new Sprite();
		return detect;
	}
}
