using UnityEngine;

public class Wheel_Rotation_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Needs a WheelCollider on this same object. rpm / 60 * 360 turns revolutions per minute
		// into degrees per second.
		transform.Rotate (GetComponent<WheelCollider>().rpm/60 * 360 * Time.deltaTime, 0, 0);
	}
}
