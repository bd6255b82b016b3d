/*
 * Flags the hose attacher as arrived when a collider rooted in a Hose-tagged object enters.
 */
using UnityEngine;

public class Hose_Arrived_At_Destination : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag=="Hose")
		{
			GameObject.Find("Attach The Hose").GetComponent<Hose_Attacher>().set_Arrived_At_Destination(true);
		}
	}
}
