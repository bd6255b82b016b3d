using UnityEngine;

public class Plane_Dip_Mechs : MonoBehaviour {

public float new_tilt_dips;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Roll follows yaw, taken as -180..180, scaled by new_tilt_dips: a yaw of 30 and a factor of
		// 0.5 give a roll of 15, a yaw of 350 a roll of -5.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,Mathf.DeltaAngle(0,transform.localEulerAngles.y)*new_tilt_dips);
	
	}
}
