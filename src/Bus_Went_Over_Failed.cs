using UnityEngine;
using System.Collections;

public class Bus_Went_Over_Failed : MonoBehaviour {

	GameObject fail_camera;
	// Use this for initialization
	void Start () {
		// Needs at least four children; child 3 is cached at start.
		fail_camera = transform.GetChild (3).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		// Either a bus or a fuel tanker hitting the person switches the Animator to the run-over
		// state, clears both movement flags and fails the level 2 s later.
		if(col.transform.root.tag == "bus" || col.transform.root.tag =="Fuel_Tanker")
		{
			gameObject.GetComponent<Animator>().SetBool("vehicle_over_the_person",true);
			gameObject.GetComponent<Animator>().SetBool("stop_movement",false);
			gameObject.GetComponent<Animator>().SetBool("start_movement",false);
			StartCoroutine(call_level_fail());
		}
	}

	IEnumerator call_level_fail()
	{
		yield return new WaitForSeconds (2);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().level_fail_dailoug ();
	}
}
