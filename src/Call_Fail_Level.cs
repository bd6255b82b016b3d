/*
 * When a root tagged "city" enters this trigger, the gameplay buttons are hidden at once and the
 * level-fail dialog opens 2 s later. Repeated entries each start another timer.
 */
using UnityEngine;
using System.Collections;

public class Call_Fail_Level : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "city")
		{
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().hide_all_game_play_buttons();
			StartCoroutine(call_fail());
		}
	}


	IEnumerator call_fail()
	{

		yield return new WaitForSeconds (2);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().level_fail_dailoug ();
	}
}
