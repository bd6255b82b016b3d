/*
 * Runs a timed parking zone for the ambulance: while an object whose root is tagged Ambulance
 * stays in this trigger, a radial UI image fills. Leaving the trigger empties and hides the image.
 * A full fill freezes the ambulance, snaps it to the ambu_parker pose, opens its door, and then
 * shows the trolley and the completion dialog. Start clears the same door animator's flags four
 * seconds after the scene begins.
 */
using UnityEngine;
using System.Collections;

public class Patient_Let_Go : MonoBehaviour {

	public GameObject bus_parking_radial_image;
	public GameObject ambu;
	public GameObject getting_man_on_ambulance;
	public GameObject trolly;
	public GameObject sec_camera;
	bool once;
	bool stay_not_call_back;
	// Use this for initialization
	void Start () {
		StartCoroutine(cancel_all());
	}
		IEnumerator cancel_all() {
		yield return new WaitForSeconds(4);
		// Child 12's first child must exist and carry the door Animator; the parking sequence
		// opens the door through the same path.
		ambu.transform.GetChild(12).GetChild(0).GetComponent<Animator>().SetBool("open_door",false);
		print("yoyoyooyoyoyo");
		ambu.transform.GetChild(12).GetChild(0).GetComponent<Animator>().SetBool("close_door",false);
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		if(col.transform.root.tag == "Ambulance"){
			bus_parking_radial_image.SetActive(true);
		}
	}

	void OnTriggerStay(Collider col){
		if(col.transform.root.tag == "Ambulance" && !stay_not_call_back){
			// Image clamps fillAmount to 0..1, so adding 0.0035 per trigger-stay call lands on
			// exactly 1 after about 286 calls.
			if(bus_parking_radial_image.GetComponent<UnityEngine.UI.Image>().fillAmount!=1){
				bus_parking_radial_image.GetComponent<UnityEngine.UI.Image>().fillAmount+=0.0035f;
			}
			else{
				// Both flags are set on the first full fill, so the completion sequence starts
				// only once per instance.
				if(!once){
					once=true;
				stay_not_call_back=true;
				bus_parking_radial_image.SetActive(false);
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
				sec_camera.SetActive(true);
				// Kinematic so physics stops moving the ambulance before its pose is overwritten
				// below.
				ambu.rigidbody.isKinematic=true;
				getting_man_on_ambulance.GetComponent<Animator>().enabled=true;
				getting_man_on_ambulance.transform.parent.gameObject.GetComponent<SWS.splineMove>().enabled=true;
				                            bus_parking_radial_image.SetActive(false);
				ambu.transform.position = new Vector3(GameObject.Find("ambu_parker").transform.position.x,GameObject.Find("ambu_parker").transform.position.y,GameObject.Find("ambu_parker").transform.position.z);
				ambu.transform.eulerAngles = new Vector3(GameObject.Find("ambu_parker").transform.eulerAngles.x,GameObject.Find("ambu_parker").transform.eulerAngles.y,GameObject.Find("ambu_parker").transform.eulerAngles.z);
				ambu.transform.GetChild(12).GetChild(0).GetComponent<Animator>().SetBool("open_door",true);
				StartCoroutine(level_complete());

				                            }
				                            }
		}
	}
	/// <summary>
	/// The trolley appears one second after the door opens, and the dialog follows two seconds
	/// later.
	/// </summary>
	IEnumerator level_complete(){
		yield return new WaitForSeconds(1);
		trolly.SetActive(true);
		trolly.GetComponent<SWS.splineMove>().enabled=true;

		yield return new WaitForSeconds(2);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
	}
	void OnTriggerExit(Collider col){
		if(col.transform.root.tag == "Ambulance"){
			bus_parking_radial_image.SetActive(false);
			// A partial fill is lost on exit, so the ambulance has to stay for the full time in
			// one visit.
			bus_parking_radial_image.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
		}
	}
}
