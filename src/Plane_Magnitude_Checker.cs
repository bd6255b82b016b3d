/*
 * Decides a plane landing's outcome from the speed at which an object whose root is tagged Player
 * enters this trigger. OnTriggerEnter records that speed, and Update then starts the failure
 * sequence if the speed is above 40, or the completion sequence otherwise. Each sequence has its
 * own flag, so neither starts twice. Both sequences switch cameras through GamePlay_Script and
 * show a dialog after four seconds, and the Level8 scene takes its own branch.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Aeroplane;

public class Plane_Magnitude_Checker : MonoBehaviour {
bool level_failed;
bool level_complete;
bool  has_collided;
	public GameObject level_completed_camera;
	public GameObject level_fail_explosion;
	public GameObject level_fail_camera;
	float collided_magnitude;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(has_collided){
				// For example, an entry at 45 fails, while an entry at exactly 40 completes the
				// level.
				if(collided_magnitude>40){
				if(!level_failed){
						level_failed=true;
				StartCoroutine(now_level_failed());
					}
				}
				else{
					if(!level_complete){
						level_complete=true;
				StartCoroutine(level_Completed());
					}
				}
		}
	
	}
	void OnTriggerEnter(Collider col){
		if(col.transform.root.tag =="Player"){
			// This is the speed of the root's Rigidbody at the moment of entry, so that root must
			// have one.
			collided_magnitude = col.transform.root.gameObject.rigidbody.velocity.magnitude;
			has_collided=true;
		}
	}
	IEnumerator level_Completed(){
		// Outside Level8 the Plane_03 shake is stopped, while in Level8 EnginePower is set to 2
		// instead.
		if(Application.loadedLevelName!="Level8"){
		level_completed_camera.SetActive(true);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
		GameObject.Find("Plane_03").GetComponent<Plane_Shake_Script>().enabled=false;
			GameObject.Find("we_are_alive").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(4);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
		}
		else{
			level_completed_camera.SetActive(true);
			GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
			GameObject.Find("AircraftPropeller").GetComponent<AeroplaneController>().EnginePower=2;
			GameObject.Find("we_are_alive").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(4);
			GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
		}
	}
	IEnumerator now_level_failed(){
		// Outside Level8 the failure shows an explosion, sets EnginePower to 2 and stops the
		// shake, while Level8 only switches cameras.
		if(Application.loadedLevelName!="Level8"){
		level_fail_explosion.SetActive(true);
		level_fail_camera.SetActive(true);
				GameObject.Find("AircraftPropeller").GetComponent<AeroplaneController>().EnginePower=2;
		GameObject.Find("Plane_03").GetComponent<Plane_Shake_Script>().enabled=false;
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
		yield return new WaitForSeconds(4);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();
		}
		else{
				level_fail_camera.SetActive(true);
				GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
				yield return new WaitForSeconds(4);
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();
		}
	}
}
