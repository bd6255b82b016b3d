using UnityEngine;

public class Move_Passengers_Now : MonoBehaviour {
	
	public Transform destination;

	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Walks toward destination forever; it keeps pushing past the target and never stops.
		this.transform.LookAt(destination);
		this.transform.Translate(Vector3.forward * speed * Time.deltaTime);
	
	}
}
