// Stand-in for the plane's follow-camera rig: follows its target until told the plane is destroyed.
using UnityEngine;

public class Plane_Camera_Rig : MonoBehaviour {
	public Transform target;
	public bool planeDestroyed;

	void Update () {
		if (!planeDestroyed && target != null) transform.position = target.position;
	}

	void PlaneDestroyed () { planeDestroyed = true; }
}
