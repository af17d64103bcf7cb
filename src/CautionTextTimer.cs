using UnityEngine;

public class CautionTextTimer : MonoBehaviour {
	private float Timer=0;
	public float EndTime=2.5f;
	// Update is called once per frame
	void Update () {
		Timer+=Time.deltaTime;	
		if(Timer >= EndTime){
			gameObject.SetActive(false);
			// Reset so the text stays up for the full EndTime when it is shown again.
			Timer=0;
		}
	}
}
