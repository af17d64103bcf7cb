using UnityEngine;

public class Stations : MonoBehaviour {
	public static bool cityStationDone,BarFilled;
	public static int PassengerStationsCount;
	public static Camera[] AllCameras;
	public static GameObject GameOverCamera;
	public Camera[] LevelCameras;
	public GameObject GameOverCam;
	// A scene cannot set statics, so the level's cameras are handed to them here.
	void Awake () {
		AllCameras=LevelCameras;
		GameOverCamera=GameOverCam;
	}
	// Update is called once per frame
	void Update () {
		// PassengersDone fills the bar when the passengers have boarded: the station is done.
		if(BarFilled){
			BarFilled=false;
			cityStationDone=true;
			PassengerStationsCount++;
		}
	}
}
