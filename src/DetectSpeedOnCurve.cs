/*
 * Reacts to the train passing track triggers by showing warnings, starting barrier animations and,
 * on a crash condition, derailing the train. In the desert scene a curve crashes the train at a
 * spline speed of 15 or more; in the city scene Curve and Crash triggers crash it unless
 * Stations.cityStationDone is set. TrainCrash makes the train's rigidbodies physical, pushes them,
 * slows time, hides the play cameras and shows the game-over camera. WaitingToExplode then freezes
 * the train and restores normal time after a short delay.
 */
using UnityEngine;
using System.Collections;

public class DetectSpeedOnCurve : MonoBehaviour {
	public GameObject CautionText,GameOverDialog,CongratesDialog,StationCaution,OnScreenButtons;
	public string sceneName;
	public GameObject[] BarriorAnim;
	private GameObject Explosion,smoke;
	private bool IsExploding=false;
	/// <summary>
	/// Index into BarriorAnim; it advances on each non-Jungle station caution, and on leaving a
	/// city Curve or a Jungle Crash trigger.
	/// </summary>
	private int BarriorCount=0;	
	public bool Jungle=false;
	
	[HideInInspector]
	public float deRailLimit=20f;
	private float currentTrainSpeed;
	private Rigidbody trainRigidBody;
	private float torqueForce = 200f;
	
	// Use this for initialization
	void Start () {
		// The explosion is found once and hidden to act as a template; copies of an inactive
		// object start inactive, hence the SetActive(true) after each Instantiate.
		Explosion=GameObject.FindGameObjectWithTag("Explosion");
		Explosion.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider col){
		if(col.tag == "Caution"){
			CautionText.SetActive(true);
		}
		else if(col.tag == "Curve"){
			if(sceneName=="desert"){
				if(gameObject.GetComponent<SWS.splineMove>().getCurrentSpeed() >=15)
				TrainCrash();
			}
			else if(sceneName=="city"){
				if(!Stations.cityStationDone){
					GameObject Exp=Instantiate(Explosion,BarriorAnim[BarriorCount].transform.position,Quaternion.identity) as GameObject;
					Exp.SetActive(true);
					TrainCrash();
				}
			}
		}
		else if(col.tag=="Crash"){
			if(!Stations.cityStationDone){	
				GameObject Exp=Instantiate(Explosion,BarriorAnim[BarriorCount].transform.position,Quaternion.identity) as GameObject;
				Exp.SetActive(true);
				TrainCrash();	
			}
		}
		
		else if(col.name == "StationCaution"){
			StationCaution.SetActive(true);
			if(!Jungle){
				BarriorAnim[BarriorCount].GetComponent<Animator>().enabled=true;
				BarriorCount++;
			}
		}
	}
	void OnTriggerExit(Collider col){
		if(sceneName=="city"){
			if(col.gameObject.tag=="Curve"){
				Stations.cityStationDone=false;
				BarriorCount++;
			}
		}else if(Jungle){
			if(col.gameObject.tag=="Crash"){
				Stations.cityStationDone=false;
				BarriorCount++;
			}
		}
	}
	
	IEnumerator WaitingToExplode() {
		// WaitForSeconds uses scaled time, so at timeScale 0.23 this lasts about one real second,
		// and at the city's 0.15 about 1.5 seconds.
		yield return new WaitForSeconds(0.23f);
		if(sceneName=="desert"){
			Rigidbody[] bodies  =GameObject.Find("Train Full").GetComponentsInChildren<Rigidbody>();
			foreach (Rigidbody rBod in bodies)
				rBod.isKinematic = true;
			Time.timeScale = 1f;
			foreach(Transform trans in GameObject.Find("Train Full").transform){
				GameObject Exp=Instantiate(Explosion,trans.position,Quaternion.identity) as GameObject;
				Exp.SetActive(true);
			}	
		}
		else if(sceneName=="city"){
			GameObject.Find("Train Full").GetComponent<Rigidbody>().isKinematic=true;
			Time.timeScale = 1f;
		}
		
	}
	
	void TrainCrash(){
		OnScreenButtons.SetActive(false);
		if(sceneName=="desert"){
		CharacterJoint[] joints  =GameObject.Find("Train Full").GetComponentsInChildren<CharacterJoint>();
		// Joints are removed first so the cars fly apart once they stop being kinematic.
		foreach (CharacterJoint joint in joints)
			Destroy(joint);
		
		Rigidbody[] bodies  =GameObject.Find("Train Full").GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rb in bodies){
			rb.gameObject.GetComponent<SWS.splineMove>().Stop();
			rb.isKinematic = false;
			// The push scales with this car's current spline speed times 200; at speed 15 each
			// body gets (-200, 0, 200) times 3000.
			rb.AddRelativeForce(new Vector3(-200f,0f,200f) *(gameObject.GetComponent<SWS.splineMove>().getCurrentSpeed()*200) );
			rb.AddRelativeTorque(new Vector3(0f,0f,10f) * torqueForce );
		}
		
		Time.timeScale = 0.23f;
		}
		else if(sceneName=="city"){
			Rigidbody Train=GameObject.Find("Train Full").GetComponent<Rigidbody>();
			Train.gameObject.GetComponent<SWS.splineMove>().Stop();
			Train.isKinematic =false;
			Train.AddRelativeForce(new Vector3(-100f,0f,1500f) *(gameObject.GetComponent<SWS.splineMove>().getCurrentSpeed()*100) );
			Train.AddRelativeTorque(new Vector3(0f,0f,10f) * torqueForce );
			
			Time.timeScale = 0.15f;	
		}
		StartCoroutine(WaitingToExplode());
		for(int i=0;i<Stations.AllCameras.Length;i++)
			Stations.AllCameras[i].gameObject.SetActive(false);
		// Picks entry 0 of FailCamera's GameOverTexts as the message shown for a crash.
		FailCamera.GameOverTextType=0;
		GameObject.Find("Train Movement").GetComponent<AudioSource>().enabled=false;
		Stations.GameOverCamera.SetActive(true);
	}
}
