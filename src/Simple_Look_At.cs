using UnityEngine;

public class Simple_Look_At : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// target must be assigned in the Inspector.
		transform.LookAt (target);
	}
}
