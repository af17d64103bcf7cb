/*
 * Moves this object toward a target at a fixed speed each frame, and deactivates it on entering a
 * trigger named Station.
 */
using UnityEngine;

public class CharactersFollow : MonoBehaviour {
	public Transform target;
	public float speed;			
	
	// Update is called once per frame
	void Update () {
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		
	}
	void OnTriggerEnter(Collider col){
		print("ColliderEnter");
		if(col.gameObject.name=="Station"){
			Debug.Log("CharactersEnter");
			gameObject.SetActive(false);
		}
	}
}
