// Stand-in for the path mover (SWS) the train runs on: it moves its object along +z at its speed
// until stopped, in place of a path laid out in the editor.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public float speed;
		bool stopped;

		void Update () {
			if (!stopped)
				transform.position = transform.position + new Vector3(0, 0, speed * Time.deltaTime);
		}
		public void Stop () {
			stopped = true;
		}
		public float getCurrentSpeed () {
			return speed;
		}
	}
}
