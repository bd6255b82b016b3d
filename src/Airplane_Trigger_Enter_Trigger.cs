/*
 * When a root object tagged "Player" first enters this trigger, the plane's engine power is set to
 * 0, plane_sound is shown, the plane's child 8 is shown and the Animator on child 4 gets
 * "elevator_problem". A five-second coroutine hides the gameplay buttons and the camera rig, then
 * brings them back, hides child 8 and the sound, and restarts the engine at power 10 with sparks.
 * call_engine_explosion then waits 6 s, shows the explosion, starts a timed chain of voice-over
 * clips, and 2 s later enables the fire engine. Every later step reads the plane stored in
 * collided_air_plane.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Aeroplane;

public class Airplane_Trigger_Enter_Trigger : MonoBehaviour {

	GameObject collided_air_plane;

	public GameObject plane_sound;

	public GameObject camera_rig;

	public GameObject sparks;

	public GameObject explosion;

	public GameObject fire_engine;


	bool has_now_collided = false;
	/// <summary>
	/// once limits the sequence to the first Player entry; any later entry, even by another Player
	/// root, does nothing.
	/// </summary>
	bool once = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag =="Player")
		{
			if(!once)
			{
				has_now_collided = true;
				once = true;
				// This must be assigned before call_explosion_airplane, which reads this object's
				// AeroplaneController.
				collided_air_plane = col.transform.root.gameObject;
				
				call_explosion_airplane ();
				
				// Child indexes 4 and 8 depend on the order of the plane's children, so reordering
				// them in the hierarchy breaks these lookups.
				collided_air_plane.transform.GetChild(4).GetComponent<Animator>().SetBool("elevator_problem",true);
				
				collided_air_plane.transform.GetChild(8).gameObject.SetActive(true);
				
				StartCoroutine(waiting_for_animation());
				
			}
		 
			
		}
	}
	
	IEnumerator waiting_for_animation()
	{
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().hide_all_game_play_buttons ();
        camera_rig.SetActive(false);
		// Buttons and camera rig stay hidden for these 5 s.
		yield return new WaitForSeconds(5);

		collided_air_plane.transform.GetChild(8).gameObject.SetActive(false);

		plane_sound.SetActive(false);

		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().show_all_game_play_buttons ();
        camera_rig.SetActive(true);
		call_explosion_airplane_void ();

	}
	
	void call_explosion_airplane()
	{
		collided_air_plane.GetComponent<AeroplaneController>().EnginePower = 0;
		plane_sound.SetActive (true);
	}
	
	void call_explosion_airplane_void()
	{

		collided_air_plane.GetComponent<AeroplaneController>().EnginePower = 10;
		sparks.SetActive (true);

		StartCoroutine (call_engine_explosion ());
	}


    IEnumerator call_engine_explosion()
    {
        yield return new WaitForSeconds(6);
        explosion.SetActive (true);

        // voice_overs runs alongside this coroutine, so the fire engine appears 2 s after the
        // explosion while the clips keep playing.
        StartCoroutine(voice_overs());
        yield return new WaitForSeconds(2);

        fire_engine.SetActive(true);

    }

    IEnumerator voice_overs()
    {
        // Measured from the explosion, clips start at 0, 2, 4, 7, 9, 12, 16, 21 and 24 s. Each
        // lookup is by name at that moment, so the object must exist and be active.
        GameObject.Find("explosion_panic").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);
        GameObject.Find("right_engine").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2);
        GameObject.Find("mayday").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(3);
        GameObject.Find("do_copy_control").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2);
        GameObject.Find("mayday").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(3);
        GameObject.Find("do_copy_control").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(4);
        GameObject.Find("visual").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(5);
        GameObject.Find("buckleup").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(3);
        GameObject.Find("might_not_make_it").GetComponent<AudioSource>().Play();

    }
}
