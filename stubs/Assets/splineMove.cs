// Stand-in for the waypoint walker asset: walks its object along its waypoints at its speed while
// enabled and neither paused nor stopped.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public Transform[] waypoints = new Transform[0];
		public float speed = 1;
		public bool paused;
		public bool stopped;
		int next;

		void Update () {
			if (paused || stopped || next >= waypoints.Length) return;
			transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
			if (transform.position == waypoints[next].position) next++;
		}

		public void Pause () { paused = true; }
		public void Resume () { paused = false; }
		public void Stop () { stopped = true; }
	}
}
