/*
 * Fails the level when an object whose root is tagged Fire_Bragde or Fuel_Tanker enters this
 * trigger. It sends HandBrakeDown to MAIN, hides the gameplay buttons, and two seconds later asks
 * the gameplay script for the fail dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level_Fail_Called : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Fire_Bragde" || col.transform.root.tag == "Fuel_Tanker")
		{

			StartCoroutine(level_failed());
		}
		
	}

	IEnumerator level_failed()
	{
		GameObject.Find("MAIN").SendMessage("HandBrakeDown");
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug ();

	}
}
