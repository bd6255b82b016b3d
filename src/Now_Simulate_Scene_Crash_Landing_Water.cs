/*
 * Plays a scripted emergency once, when an object whose root is tagged Player enters this trigger.
 * Crowd audio starts first. After 3 seconds, the plane child's shake script, the fire, the storm
 * effect and land_it_text switch on. The storm clears 2 seconds later with the mayday call, the
 * buckle-up call follows 2 seconds after that, and land_it_text hides after another 20 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Now_Simulate_Scene_Crash_Landing_Water : MonoBehaviour {

	public GameObject thunder_storm_collided;
	public GameObject throtle_bar_original;
	public GameObject land_it_text;
	public GameObject fire;

	public GameObject plane_child;

	bool once;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Player" && !once) {

			once = true;
			StartCoroutine(simulate_thunder_action());
		}
		
	}

	IEnumerator simulate_thunder_action()
	{


		GameObject.Find("crowd_concern").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(3);


		plane_child.GetComponent<Plane_Shake_Script>().enabled = true;
		fire.SetActive(true);
		thunder_storm_collided.SetActive(true);
		land_it_text.SetActive(true);

		yield return new WaitForSeconds(2);
		thunder_storm_collided.SetActive(false);
		GameObject.Find("mayday").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(2);
		GameObject.Find("buckleup").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(20);
		
		land_it_text.SetActive(false);
	}
}
