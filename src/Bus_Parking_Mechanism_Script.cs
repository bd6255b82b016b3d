/*
 * While a root tagged "bus" stays in this trigger, a radial image fills. When it is full, the
 * gameplay buttons are hidden, the door button is turned on, the bus is frozen as kinematic, and
 * this trigger's child 0 and its BoxCollider are disabled. Leaving the trigger before the image is
 * full resets it to empty. Separately, Update polls the bus-entry trigger's passenger count; at 2
 * it unfreezes the bus, turns the door button on, activates plane_mech, empties the image and
 * deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bus_Parking_Mechanism_Script : MonoBehaviour {

	public GameObject bus_parking_radial_image;

	public GameObject plane_mech;

	public bool once;

	public bool stay_not_call_back;

	public bool once_1;
	
	// Update is called once per frame
	void Update () {
        // This lookup runs every frame until the count reaches 2; once_1 keeps the release from
        // running twice.
        if (GameObject.Find("Getting in The Bus Tigger").GetComponent<Getting_In_Bus_Trigger>().get_passenger_counter() == 2)
        {
			if(!once_1)
			{
				once_1 = true;

				GameObject.Find("My_Passanger_Bus").rigidbody.isKinematic = false;
	            GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().bus_door_button_on();
	            plane_mech.SetActive(true);
	            bus_parking_radial_image.GetComponent<Image>().fillAmount = 0;
	            gameObject.SetActive(false);
			}
        }
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "bus")
		{
			bus_parking_radial_image.SetActive(true);
		}
	}

	void OnTriggerStay(Collider col)
	{
		if(col.transform.root.tag == "bus" && !stay_not_call_back)
		{
			// Image.fillAmount is clamped to 0..1, so the exact comparison with 1 is eventually
			// met: 0.0015 per call needs about 667 stay callbacks to fill.
			if (bus_parking_radial_image.GetComponent<Image> ().fillAmount != 1) {
				bus_parking_radial_image.GetComponent<Image> ().fillAmount += 0.0015f;
			} else {
				if (!once) {
					once = true;

					// stay_not_call_back makes later stay callbacks skip this block, so the image
					// is not refilled after parking.
					stay_not_call_back = true;
					bus_parking_radial_image.SetActive (false);

					GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().hide_all_game_play_buttons ();
					GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().bus_door_button_on ();

					GameObject.Find ("My_Passanger_Bus").rigidbody.isKinematic = true;

					transform.GetChild (0).gameObject.SetActive (false);
					GetComponent<BoxCollider> ().enabled = false;
				}
			}


		}
	}

	/// <summary>
	/// Leaving early hides the image and drops progress to 0, so parking must start again from
	/// empty.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(col.transform.root.tag == "bus")
		{
			bus_parking_radial_image.SetActive(false);
			bus_parking_radial_image.GetComponent<Image>().fillAmount = 0;
		}
	}

		
}
