using UnityEngine;

public class SimpleMove_To_Destination : MonoBehaviour {
	GameObject bus_target;
	public float speed;
	bool has_reached_position;
	// Use this for initialization
	void Start () {
		bus_target = GameObject.Find ("Airplane_reached").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
			transform.LookAt(bus_target.transform);
			// MoveTowards never overshoots, so the object stops at the target and keeps facing it.
			gameObject.transform.position = Vector3.MoveTowards (transform.position, bus_target.transform.position, speed * Time.deltaTime);
	}
}
