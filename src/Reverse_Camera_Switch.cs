/*
 * When an object whose root is tagged back_detector enters, it shows the warehouse instruction,
 * switches cameras and vehicle, activates the next push-back and parker objects, and hides the
 * parked plane.
 */
using UnityEngine;

public class Reverse_Camera_Switch : MonoBehaviour {
	string my_messege;
	public GameObject new_push_back;
	public GameObject parker;
	public GameObject plane_parked;
	// Use this for initialization
	void Start () {
		my_messege = "Now take the plane to the warehouse";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.tag == "back_detector") 
		{
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().newDailoug_appear(my_messege);
			GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().change_all_cameras();
			GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_on_cameras();
			new_push_back.SetActive (true);
			GameObject.Find ("MAIN").SendMessage ("change_car");
			parker.SetActive (true);
			plane_parked.SetActive (false);
			// Deactivating the parent also disables this trigger, so the switch happens only once.
			transform.parent.gameObject.SetActive (false);
		}
	}
}
