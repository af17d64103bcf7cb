/*
 * Spawns a copy of the assigned terrain at that terrain's own position and rotation each time a
 * Train Engine-tagged object enters.
 */
using UnityEngine;

public class CreateTerrains : MonoBehaviour {
	public GameObject RespectiveTerrain;
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Train Engine")
			Instantiate(RespectiveTerrain,RespectiveTerrain.transform.position,RespectiveTerrain.transform.rotation);
	}
	// Update is called once per frame
	void Update () {
	}
}
