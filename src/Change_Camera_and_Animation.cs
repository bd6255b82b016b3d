/*
 * On the first "Trolly" root entering, this runs a timed hand-off. After 1 s it swaps to
 * sec_camera; 2 s later it hides the trolly and sets close_door on the ambulance door Animator.
 * After 1 more second it restores the gameplay cameras and buttons, releases the MAIN hand brake
 * and returns ambu to physics. 2 s later still, it clears close_door.
 */
using UnityEngine;
using System.Collections;

public class Change_Camera_and_Animation : MonoBehaviour {

	public GameObject sec_camera;

	public GameObject other_camera;

	public GameObject trolly;

	public GameObject ambu;

	private bool once;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag =="Trolly")
		{
			if(!once)
			{
				once = true;
				// This replaces whatever trolly was set in the Inspector with the object that
				// entered.
				trolly = col.transform.root.gameObject;

				StartCoroutine(change_camera_animation());
			}
		}
	}

	IEnumerator change_camera_animation()
	{
		yield return new WaitForSeconds(1);
		sec_camera.SetActive(true);
		other_camera.SetActive(false);


		yield return new WaitForSeconds(2);
		trolly.SetActive(false);


		// The door Animator is found by the path child 12, then child 0, so the ambulance
		// hierarchy order must stay fixed.
		ambu.transform.GetChild(12).GetChild(0).GetComponent<Animator>().SetBool("close_door",true);

		yield return new WaitForSeconds(1);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().turn_on_cameras();
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().show_all_game_play_buttons();
		sec_camera.SetActive(false);

		GameObject.Find ("MAIN").SendMessage("HandBrakeUp");
		ambu.rigidbody.isKinematic = false;

		yield return new WaitForSeconds(2);
		// close_door goes back to false 6 s after entry.
		ambu.transform.GetChild(12).GetChild(0).GetComponent<Animator>().SetBool("close_door",false);
	}
}
