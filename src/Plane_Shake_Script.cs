using UnityEngine;

public class Plane_Shake_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The offset follows frame time, not elapsed time: at 60 fps, sin(0.33) is about 0.33.
		transform.localPosition = new Vector3(Mathf.Sin(Time.deltaTime*20),transform.localPosition.y,transform.localPosition.z);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,Mathf.Sin(Time.deltaTime*20));
	}
}
