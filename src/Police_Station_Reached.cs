/*
 * Runs a bus-stop sequence at a trigger. When the bus first enters, it brakes the bus, freezes its
 * Rigidbody and shows a button whose presses alternate between opening and closing the door.
 * Opening switches cameras, plays the door animation, then moves two passengers one by one from
 * the inside set to the outside set, and the button returns once both have moved. Closing restores
 * the gameplay cameras, shows the next instruction, releases the bus and deactivates this object.
 * The flags once, now_once and delay_spawned keep each stage from starting more than once.
 */
using UnityEngine;
using System.Collections;

public class Police_Station_Reached : MonoBehaviour {
	public GameObject getting_off_camaera;
	public GameObject getting_off_button;
	public GameObject bus_parking_radial_image;
	public GameObject pass_camera_1;
	public GameObject now_park_bus;
	public GameObject[] insider_person_man;
	public GameObject[] outside_person_man;
	bool once;
	bool start_stay;
	bool delay_spawned;
	bool now_once;
	bool stay_not_call_back;
	GameObject police_bus_obj;
	/// <summary>
	/// Press count for the door button: 1 opens the door, 2 closes it and resets the count to 0.
	/// </summary>
	public int counter;
	/// <summary>
	/// Index of the next passenger to move; both arrays need at least two entries, since it takes
	/// the values 0 and 1.
	/// </summary>
	public int inside_man_count;
	string new_message;
	// Use this for initialization
	void Start () {
		new_message = "Fine! now that done! lets get the bus back to the parking area";
		police_bus_obj = GameObject.Find ("My_Passanger_Bus").gameObject;
		inside_man_count = 0;
		StartCoroutine (turn_off_all_animations ());
	}
	IEnumerator turn_off_all_animations()
	{
		// Clears both door animator bools 5 seconds after Start.
		yield return new WaitForSeconds (5f);
		GameObject.Find ("veBus_SP").transform.GetChild (0).GetComponent<Animator> ().SetBool ("button_pressed_for_openning", false);
		GameObject.Find ("veBus_SP").transform.GetChild (0).GetComponent<Animator> ().SetBool ("button_pressed_for_closing", false);
	}
	// Update is called once per frame
	void Update () {
		// delayed_spawn_object clears delay_spawned before its first wait, so only one is started
		// per cycle. It sets the flag again after moving a passenger, which starts the next one,
		// until the count reaches 2.
		if (delay_spawned && inside_man_count!=2) 
		{
			StartCoroutine (delayed_spawn_object ());
		}
		if (!now_once && inside_man_count == 2) 
		{
			now_once = true;
			getting_off_button.SetActive (true);
		}

	}
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "bus") 
		{
			if (!once) 
			{
				// Guards against repeated bus contacts, so the stop sequence runs only once.
				once = true;
				GameObject.Find ("MAIN").SendMessage ("HandBrakeDown");
				GameObject.Find ("veBus_SP").transform.GetChild (0).GetComponent<Animator> ().enabled = true;
				StartCoroutine (turn_on_hand_brake());
			}
		}
	}
	public void button_pressed()
	{
		counter++;
		if (counter == 1) 
		{
			StartCoroutine (open_door_bus());
		}
		if (counter == 2) 
		{
			StartCoroutine (door_close ());
			counter = 0;
		}
	}
	IEnumerator turn_on_hand_brake()
	{
		transform.GetChild (0).gameObject.SetActive (false);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
		getting_off_button.SetActive (true);

		// The Rigidbody becomes kinematic only after 2 seconds, holding the bus in place, and the
		// driving inputs are then released.
		yield return new WaitForSeconds (2f);
		police_bus_obj.GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.Find ("heres_your_stop").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("MAIN").SendMessage ("AcceleratorUp");
		GameObject.Find ("MAIN").SendMessage ("ReverseUp");
		GameObject.Find ("MAIN").SendMessage ("SteerLeftUp");
		GameObject.Find ("MAIN").SendMessage ("SteerRightUp");
		GameObject.Find ("MAIN").SendMessage ("HandBrakeUp");
	}
	IEnumerator persons_getting_on_cameras_view()
	{
		yield return new WaitForSeconds (2f);
		getting_off_camaera.SetActive (false);
		pass_camera_1.SetActive (true);
	}
	IEnumerator open_door_bus()
	{
		getting_off_camaera.SetActive (true);
		getting_off_button.SetActive (false);
		GameObject.Find ("bus_door").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
		GameObject.Find ("veBus_SP").transform.GetChild (0).GetComponent<Animator> ().SetBool ("button_pressed_for_openning", true);

		StartCoroutine (persons_getting_on_cameras_view());
		yield return new WaitForSeconds (3);
		// Setting this flag hands control to Update, which starts moving the passengers.
		delay_spawned=true;

	}
	IEnumerator door_close()
	{
		getting_off_button.SetActive (false);
		getting_off_camaera.SetActive (true);
		pass_camera_1.SetActive (false);
		GameObject.Find ("bus_door").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("veBus_SP").transform.GetChild (0).GetComponent<Animator> ().SetBool ("button_pressed_for_closing", true);
		yield return new WaitForSeconds (3f);
		getting_off_camaera.SetActive (false);
		getting_off_button.SetActive (false);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_on_cameras();
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().newDailoug_appear (new_message);
		now_park_bus.SetActive (true);
		GameObject.Find ("MAIN").SendMessage ("HandBrakeUp");
		outside_person_man [0].SetActive (false);
		outside_person_man [1].SetActive (false);
		police_bus_obj.GetComponent<Rigidbody> ().isKinematic = false;
		this.gameObject.SetActive (false);

	}
	IEnumerator delayed_spawn_object()
	{
		delay_spawned = false;
		yield return new WaitForSeconds (2f);
		insider_person_man [inside_man_count].SetActive (false);
		outside_person_man [inside_man_count].SetActive (true);
		inside_man_count++;
		delay_spawned = true;
	}
}
