/*
 * Tracks how long a Fuel_Tanker stays in the trigger with a radial fill. When the fill is full, it
 * hides the fill and the original fueler, swaps the gameplay buttons for the pause button,
 * activates all filler objects and saves a level checkpoint. level_was_failed performs the same
 * teardown without the checkpoint or the arrival flag. Leaving before the fill completes resets it
 * to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stop_Tanker_Fill_The_Plane : MonoBehaviour {
	public GameObject bus_parking_radial_image;
	public GameObject pause_button;
	public GameObject fueler_original;
	public GameObject[] all_fillers;
	public bool stay_not_call_back;
	public bool once;
	public bool once_1;
	public bool arived_it;
	// Use this for initialization
	void Start () {
	
	}
	public void level_was_failed()
	{
		bus_parking_radial_image.SetActive(false);
		fueler_original.SetActive (false);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
		pause_button.SetActive (true);
		turn_on_fillers ();
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "Fuel_Tanker") 
		{
			bus_parking_radial_image.SetActive(true);
		}
	}
	void OnTriggerStay(Collider col)
	{
		if (col.transform.root.tag == "Fuel_Tanker" && !stay_not_call_back) 
		{
			if (bus_parking_radial_image.GetComponent<Image> ().fillAmount != 1) 
			{
				// Image clamps fillAmount at 1, which ends the fill after about 182 stay calls.
				bus_parking_radial_image.GetComponent<Image> ().fillAmount += 0.0055f;
			} 
			else if(!once)
			{
				once = true;
				stay_not_call_back=true;
				bus_parking_radial_image.SetActive (false);
				fueler_original.SetActive (false);
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
				pause_button.SetActive (true);
				// once_1 is public, so a preset value skips the fillers and the checkpoint while
				// the rest of the completion still runs.
				if (!once_1) 
				{
					once_1 = true;
					arived_it=true;
					turn_on_fillers();
					PlayerPrefs.SetString("check_point_level2","true");
				}
			}
		}
	}
	public void turn_on_fillers()
	{
		for (int i=0;i<all_fillers.Length;i++) 
		{
			all_fillers [i].SetActive (true);
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.transform.root.tag == "Fuel_Tanker") 
		{
			bus_parking_radial_image.SetActive(false);
			bus_parking_radial_image.GetComponent<Image> ().fillAmount = 0;
		}
	}
}
