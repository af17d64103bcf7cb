/*
 * Awake stores its object in the static train field, and a later instance overwrites it.
 */
using UnityEngine;

public class TrainMechinaics : MonoBehaviour {
	public static GameObject train;
	void Awake () {
		train=gameObject;
	}
}
