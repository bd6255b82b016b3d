using UnityEngine;

public class Plane_Shake_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The offset follows elapsed time, swinging about three times a second.
		transform.localPosition = new Vector3(Mathf.Sin(Time.time*20),transform.localPosition.y,transform.localPosition.z);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,Mathf.Sin(Time.time*20));
	}
}
