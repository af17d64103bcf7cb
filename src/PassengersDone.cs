using UnityEngine;

public class PassengersDone : MonoBehaviour {

	public GameObject OnScreenButtons,SliderHint;
	/// <summary>
	/// Gives back the controls and hint, sets the shared bar flag, then hides this object.
	/// </summary>
	void PassengersAnimEnd(){
		OnScreenButtons.SetActive(true);
		Stations.BarFilled=true;
		SliderHint.SetActive(true);
		gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
