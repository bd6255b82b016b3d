/*
 * While the bus stays inside this trigger, a radial Image fills a little on each stay callback.
 * Leaving the trigger hides the image and empties it. Once the image is full, a one-time step
 * hides the gameplay buttons, freezes the bus and plays anim_camera_bus for 8 seconds before
 * calling level_complete_dailoug.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Park_Only_The_Bus : MonoBehaviour {
	
	
	public GameObject bus_parking_radial_image;
	public GameObject anim_camera_bus;
	
	public bool once;
	public bool stay_not_call_back;
	
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
	
	void OnTriggerEnter (Collider col) {
		
		if (col.transform.root.tag == "bus") {
			bus_parking_radial_image.SetActive(true);
		}
		
	}
	
	
	
	
	void OnTriggerStay (Collider col) {
		
		if (col.transform.root.tag == "bus" && stay_not_call_back == false) {
			
			
			if (bus_parking_radial_image.GetComponent<Image>().fillAmount != 1.0f) {
				// Worked number: 1 / 0.0035 ≈ 286 stay callbacks are needed for the fill to reach
				// 1.
				bus_parking_radial_image.GetComponent<Image>().fillAmount += 0.0035f;
			} else if (once == false) {
				once = true;
				// Setting this ends all further filling, so later stays do nothing after
				// completion.
				stay_not_call_back = true;
				bus_parking_radial_image.SetActive (false);
				
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
				
				GameObject.Find("My_Passanger_Bus").rigidbody.isKinematic = true;
				
				StartCoroutine (animating_camera_on());
			}
		}
		
	}
	
	
	
	void OnTriggerExit (Collider col) {
		
		if (col.transform.root.tag == "bus") {
			bus_parking_radial_image.SetActive(false);	
			// Resetting to 0 makes a bus that leaves early start again from empty.
			bus_parking_radial_image.GetComponent<Image>().fillAmount = 0.0f;
		} 
		
	}
	
	
	
	IEnumerator animating_camera_on () {
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
		
		anim_camera_bus.SetActive(true);
		yield return new WaitForSeconds(8.0f);
		anim_camera_bus.SetActive(false);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
		
	}

}
