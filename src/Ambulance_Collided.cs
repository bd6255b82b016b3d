/*
 * When a root tagged "Ambulance" enters this trigger, MAIN receives HandBrakeDown, the gameplay
 * buttons are hidden, and the level-fail dialog opens 2 s later.
 */
using UnityEngine;
using System.Collections;

public class Ambulance_Collided : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Ambulance")
		{
			StartCoroutine(call_fail());
		}
	}


	/// <summary>
	/// There is no guard, so each entry starts another timer.
	/// </summary>
	IEnumerator call_fail()
	{
		GameObject.Find ("MAIN").SendMessage("HandBrakeDown");
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
		yield return new WaitForSeconds(2);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();
	}
}
