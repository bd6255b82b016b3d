/*
 * animation_done_call_it_now runs a timed sequence: it enables the plane's Animator, shows the
 * slider after 2 s, shows each man_sliding entry at 1 s intervals, then hides them at 2 s
 * intervals, and finally deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class Animation_Done_Call_Other_Animation : MonoBehaviour {

	public GameObject plane;

	public GameObject slider_animation;

	public GameObject[] man_sliding;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void animation_done_call_it_now()
	{
		StartCoroutine (delay ());
	}

	IEnumerator delay()
	{
		plane.GetComponent<Animator>().enabled = true;

		yield return new WaitForSeconds(2);

		slider_animation.SetActive(true);

		yield return new WaitForSeconds(3);

		// With three men: the slider appears at 2 s, the men appear at 6, 7 and 8 s, and they are
		// hidden at 11, 13 and 15 s.
		for(int i = 0;i<man_sliding.Length;i++)
		{
			yield return new WaitForSeconds(1);
			man_sliding[i].SetActive(true);
		}

		yield return new WaitForSeconds(1);
		for(int i = 0;i<man_sliding.Length;i++)
		{
			yield return new WaitForSeconds(2);
			man_sliding[i].SetActive(false);
		}
		// Deactivating the object stops its coroutines, so this has to be the last step.
		gameObject.SetActive (false);
	}
}
