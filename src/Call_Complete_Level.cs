/*
 * When a "Player" root enters, child 0 is shown at once and the level-complete dialog opens 3 s
 * later; there is no guard, so each entry starts another timer.
 */
using UnityEngine;
using System.Collections;

public class Call_Complete_Level : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			transform.GetChild(0).gameObject.SetActive(true);
			StartCoroutine(level_complete());
		}
	}
	
	IEnumerator level_complete()
	{
		yield return new WaitForSeconds(3);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().level_complete_dailoug ();
	}
}
