using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;

public class Airplane_Push_Back_Mechs : MonoBehaviour {

	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies position only, every frame; rotation stays the object's own.
		transform.position = target.transform.position;
	}

}
