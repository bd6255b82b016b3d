/*
 * Runs a one-time gate-check cutscene when a vehicle whose root object is tagged "bus" or
 * "Fuel_Tanker" enters this trigger. The coroutine sends control messages to the object named
 * "MAIN", hides the gameplay buttons, freezes the vehicle and switches to camera_new. It then
 * walks the guard along its spline through a chain of animator flags and opens the gate. Last, it
 * gives back buttons, physics and cameras. The once flag and the disabled BoxCollider keep the
 * sequence from starting a second time.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Open_Door_For_Bus : MonoBehaviour {
	public GameObject slider_parent_animation;
	public GameObject guard_animtion;
	public GameObject vehicle;
	public GameObject camera_new;
	/// <summary>
	/// Set on the first matching entry and never cleared here, so every later entry is ignored.
	/// </summary>
	public bool once ;
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
	
	void OnTriggerEnter (Collider col) {
		
		// Using transform.root lets any child collider of the vehicle match by its top-level tag.
		if ((col.transform.root.tag == "bus" || col.transform.root.tag == "Fuel_Tanker") && !once) {
			once = true;
			StartCoroutine (play_Animation());		
			
		}

		
	}
	
	
		IEnumerator play_Animation () {
		
		GameObject.Find("MAIN").SendMessage("HandBrakeDown");
		
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
		
				
				// Only Level1 and Level2 wait 1 second before freezing; any other scene freezes at
				// once.
				if (Application.loadedLevelName == "Level1") {
					yield return new WaitForSeconds(1.0f);;
				}
				if (Application.loadedLevelName == "Level2") {
					yield return new WaitForSeconds(1.0f);
				}
				
				
				
		
				// Kinematic keeps physics from moving the vehicle during the cutscene; it is
				// turned back off after the gate opens.
				vehicle.rigidbody.isKinematic = true;
				camera_new.SetActive(true);
				GameObject.Find("hold_on_coming").GetComponent<AudioSource>().Play();
				
				GameObject.Find("MAIN").SendMessage("AcceleratorUp");
				GameObject.Find("MAIN").SendMessage("ReverseUp");
				GameObject.Find("MAIN").SendMessage("SteerLeftUp");
				GameObject.Find("MAIN").SendMessage("SteerRightUp");
				GameObject.Find("MAIN").SendMessage("HandBrakeUp");
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
				
				
				// Guard timing traced: 7.5 s walking, 4.5 s paused, 5 s walking again, then a stop
				// and a fixed yaw turn, and 2 s later the gate opens, 19 s after the walk began.
				guard_animtion.GetComponent<SWS.splineMove>().enabled = true;
				guard_animtion.GetComponent<Animator>().SetBool("check_it_now_move", true);
				yield return new WaitForSeconds(7.5f);
				guard_animtion.GetComponent<SWS.splineMove>().Pause();
				guard_animtion.GetComponent<Animator>().SetBool("boy_reached_at_the_end", true);
				GameObject.Find("permit_here").GetComponent<AudioSource>().Play();
				yield return new WaitForSeconds(4.5f);
				guard_animtion.GetComponent<SWS.splineMove>().Resume();
				guard_animtion.GetComponent<Animator>().SetBool("fully_checked", true);
				yield return new WaitForSeconds(5.0f);
				guard_animtion.GetComponent<SWS.splineMove>().Stop();
				guard_animtion.transform.eulerAngles = new Vector3 (0, 233.9770f, 0);
				guard_animtion.GetComponent<Animator>().SetBool("move_it_now", true);
				
			    yield return new WaitForSeconds(2.0f);
				slider_parent_animation.GetComponent<Animator>().SetBool("open_the_gate", true);
				// Disabling this trigger as the gate opens stops further trigger callbacks from
				// it.
				gameObject.GetComponent<BoxCollider>().enabled = false;
				
				
				yield return new WaitForSeconds(2.0f);
				GameObject.Find("all_right_move_along").GetComponent<AudioSource>().Play();
				
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().show_all_game_play_buttons();
				
				vehicle.rigidbody.isKinematic = false;
				camera_new.SetActive(false);
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_on_cameras();	
				
				// Nothing follows this wait, so the coroutine simply ends after it.
				yield return new WaitForSeconds(20f);
	}
	
	
}
