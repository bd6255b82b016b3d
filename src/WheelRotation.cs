using UnityEngine;

public class WheelRotation : MonoBehaviour {
	public WheelCollider Wheel;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		// rpm / 60 * 360 gives degrees per second. For example, 120 rpm is 720 degrees per second,
		// or 12 degrees per frame at 60 fps, around local X.
		transform.Rotate (Wheel.rpm/60 * 360 * Time.deltaTime, 0, 0);
	}
}
