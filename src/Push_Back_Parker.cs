/*
 * Shows a radial fill while an object whose root is tagged HeavyTruck stays in the trigger, and
 * completes the level once the fill is full; leaving resets the fill to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Push_Back_Parker : MonoBehaviour {
	public GameObject bus_parking_radial_image;
	bool stay_not_call_back;
	bool once;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "HeavyTruck") 
		{
			bus_parking_radial_image.SetActive(true);
		}
	}
	void OnTriggerStay(Collider col)
	{
		if (col.transform.root.tag == "HeavyTruck" && !stay_not_call_back) 
		{
			if (bus_parking_radial_image.GetComponent<Image> ().fillAmount != 1) 
			{
				// Image clamps fillAmount to 1, so the != 1 test ends the fill after about 182
				// stay calls from empty.
				bus_parking_radial_image.GetComponent<Image> ().fillAmount += 0.0055f;
			} 
			else if(!once)
			{
				once = true;
				// stay_not_call_back stops further stay handling, so completion fires only once.
				stay_not_call_back=true;
				bus_parking_radial_image.SetActive (false);
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.transform.root.tag == "HeavyTruck") 
		{
			bus_parking_radial_image.SetActive(false);
			bus_parking_radial_image.GetComponent<Image> ().fillAmount = 0;
		}
	}
}
