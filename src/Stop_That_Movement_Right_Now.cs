/*
 * Pauses the parent walker's spline movement and walk animation while a bus or fuel tanker is in
 * the trigger, and resumes them 3 seconds after the vehicle leaves.
 */
using UnityEngine;
using System.Collections;

public class Stop_That_Movement_Right_Now : MonoBehaviour {
	GameObject parent_walker;
	bool once_again_entered;
	// Use this for initialization
	void Start () {
		parent_walker = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "bus" || col.transform.root.tag == "Fuel_Tanker") 
		{
			parent_walker.GetComponent<SWS.splineMove>().Pause();
			parent_walker.GetComponent<Animator>().SetBool("stop_movement",true);
			parent_walker.GetComponent<Animator>().SetBool("start_movement",false);
			once_again_entered=true;
			// Cancels any pending resume from an earlier exit, so the walker stays stopped.
			StopAllCoroutines();
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.transform.root.tag == "bus" || col.transform.root.tag == "Fuel_Tanker") 
		{
			once_again_entered=false;
			StartCoroutine (delayed_movement());
		}
	}
	IEnumerator delayed_movement()
	{
		yield return new WaitForSeconds(3);
		// A re-entry within the 3 seconds sets this flag, so a stale resume does nothing.
		if (!once_again_entered) 
		{
			parent_walker.GetComponent<SWS.splineMove> ().Resume ();
			parent_walker.GetComponent<Animator> ().SetBool ("start_movement", true);
			parent_walker.GetComponent<Animator> ().SetBool ("stop_movement", false);
		}
	}
}
