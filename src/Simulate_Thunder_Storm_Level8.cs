/*
 * Loops a storm effect: 2 seconds of lightning particles, then 8 seconds of thunder audio, then 4
 * quiet seconds, for a 14-second cycle.
 */
using UnityEngine;
using System.Collections;

public class Simulate_Thunder_Storm_Level8 : MonoBehaviour {
	public GameObject thunder_storm_sound;
	public GameObject lightening_particles;
	public bool thunder_storm_bool;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!thunder_storm_bool) 
		{
			StartCoroutine (sim_thunder());
		}
	}
	IEnumerator sim_thunder()
	{
		// Set before the first wait, so Update starts no second cycle until this one finishes.
		thunder_storm_bool = true;
		lightening_particles.SetActive (true);
		yield return new WaitForSeconds (2);
		lightening_particles.SetActive (false);
		thunder_storm_sound.GetComponent<AudioSource> ().enabled = true;
		yield return new WaitForSeconds (8);
		thunder_storm_sound.GetComponent<AudioSource> ().enabled = false;
		yield return new WaitForSeconds (4);
		thunder_storm_bool = false;
	}
}
