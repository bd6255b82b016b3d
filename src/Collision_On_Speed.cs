/*
 * Update stores the root rigidbody's squared speed each frame. Any trigger entry while that value
 * is above 200 hides the buttons and opens the fail dialog 2 s later.
 */
using UnityEngine;
using System.Collections;

public class Collision_On_Speed : MonoBehaviour {

	GameObject parent_car;
	float car_speed_magnitude;
	// Use this for initialization
	void Start () {
		parent_car = transform.root.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		 car_speed_magnitude = parent_car.rigidbody.velocity.sqrMagnitude;
	}

	void OnTriggerEnter(Collider col)
	{
		// A squared speed of 200 means a speed of about 14.14 units per second. The value comes
		// from the last Update, not from the moment of contact.
		if(car_speed_magnitude > 200)
		{
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().hide_all_game_play_buttons();
			StartCoroutine(call_fail());
		}
	}


	IEnumerator call_fail()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().level_fail_dailoug ();
	}
}
