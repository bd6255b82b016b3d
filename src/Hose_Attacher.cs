/*
 * Runs a timed hose-attach minigame. A UI slider sweeps up and down while the hose object swings
 * between two markers. The tap arrives through time_to_break_loop, which stops both and judges the
 * slider value. A value from 39 to 64 sends the hose to destination. Once
 * set_Arrived_At_Destination reports arrival, the fuel bar appears and fills each frame, and
 * reaching 100 brings up the level-complete dialog. Any other value sends the hose toward a
 * randomly chosen fail point, and the fail dialog follows three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hose_Attacher : MonoBehaviour {
	public GameObject hose_slider;
	public GameObject hose_object;
	public GameObject hose_left_position;
	public GameObject hose_right_position;
	public GameObject destination;
	public GameObject slider_fuel_filler;
	public GameObject canvas_that_one;
	public GameObject tutorial;

	public bool loop_breaker;
	public bool success_hose;
	public bool fail_hose;

	public float delay;
	public float speed;

	public float fuel_rate;
	public int slider_value_after_pressed;

	private bool left_turn_hose;
	private bool right_turn_hose;
	private bool not_touched;
	private bool arrived_at_destination;
	private bool once;
	private bool yes_collided_with_nosel;
	private bool once_cour;
	private bool once_gp_sucess = false;

	public int temp;
	public void Awake(){
	}
	IEnumerator tutorial_now()
	{
		// WaitForSeconds runs on scaled time, so at a scale of 0.25 the 1.5 second wait lasts
		// about 6 real seconds.
		Time.timeScale = 0.25f;
		tutorial.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		PlayerPrefs.SetInt("tutorial",1);
		Time.timeScale = 1.0f;
		tutorial.SetActive(false);

		
	}
	public void set_yes_collided_with_nosel()
	{
		yes_collided_with_nosel = true;
	}
	// Use this for initialization
	void Start () {
		StartCoroutine(hose_slider_function_addition());
		left_turn_hose = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(!success_hose && !fail_hose && !not_touched){
			
			if(left_turn_hose == true)
			{
				if(hose_object.transform.position.x <= hose_left_position.transform.position.x)
				{
					left_turn_hose = false;
					right_turn_hose =  true;
					// Returning skips the right-turn block, so the reversal starts on the next
					// frame.
					return;

				}else {
					hose_object.transform.Translate(-Vector2.right * speed * Time.deltaTime);
				}
				
			}
			if(right_turn_hose == true)
			{
				if(hose_object.transform.position.x >= hose_right_position.transform.position.x)
				{
					left_turn_hose = true;
					right_turn_hose =  false;
				}else {
					hose_object.transform.Translate(Vector2.right * speed * Time.deltaTime);
				}

			}
		}

		// The hose faces destination and moves along its own forward axis each frame; only
		// set_Arrived_At_Destination ends this movement.
		if(success_hose && !fail_hose &&!arrived_at_destination)
		{
			hose_object.transform.LookAt(destination.transform);
			hose_object.transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
		if(success_hose && !fail_hose && arrived_at_destination && !once_cour)
		{
			once_cour = true;
			// Runs once after arrival: the slider comes on and the flag is set a second later.
			StartCoroutine(turn_on_slider());
		}

		if(success_hose  && yes_collided_with_nosel) 
		{
			// fuel_rate is added per frame, not per second; at 0.5 and 60 frames per second the
			// bar goes from 0 to 100 in about 3.3 seconds.
			slider_fuel_filler.GetComponent<Slider>().value = slider_fuel_filler.GetComponent<Slider>().value + fuel_rate;
			if(slider_fuel_filler.GetComponent<Slider>().value == 100 && !once_gp_sucess)
			{
				once_gp_sucess = true;
				canvas_that_one.SetActive(false);
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug ();
			}

		}

		if(!success_hose && fail_hose && !arrived_at_destination)
		{
			if(!once)
			{
				once = true;
				// Integer Random.Range excludes its upper bound, so temp is 1, 2 or 3, which picks
				// destination_fail_1, destination_fail_3 or destination_fail_2 in that order.
				temp = Random.Range(1,4);
				if(temp == 1)
				{
					destination = GameObject.Find("destination_fail_1").gameObject;
				}
				else if(temp == 2)
				{
					destination = GameObject.Find("destination_fail_3").gameObject;
				}
				else if(temp == 3)
				{
					destination = GameObject.Find("destination_fail_2").gameObject;
				}
				else if(temp == 4)
				{
					destination = GameObject.Find("destination_fail_4").gameObject;
				}

				// Started once, so the fail dialog is called once 3 seconds after the miss.
				StartCoroutine(failed_call());
			}
			hose_object.transform.LookAt(destination.transform);
			hose_object.transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}
	IEnumerator failed_call()
	{
		yield return new WaitForSeconds(3);
		canvas_that_one.SetActive(false);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug ();
	}
	/// <summary>
	/// Writes 0, 3, 6 and so on up to 96, one step per delay. The check runs before each write, so
	/// the pass after 96 is written hands over to the downward sweep.
	/// </summary>
	IEnumerator hose_slider_function_addition()
	{
		int a = 0;
		while(a < 101 && !loop_breaker)
		{
			if(hose_slider.GetComponent<Slider>().value >= 96)
			{
				StartCoroutine(hose_slider_function_subtraction());
				break;

			}
			
			hose_slider.GetComponent<Slider>().value = a;
			yield return new WaitForSeconds(delay);
			a = a + 3;
		}
	}
	
	/// <summary>
	/// Writes 100, 97 and so on down to 4, then hands back to the upward sweep, which restarts at
	/// 0.
	/// </summary>
	IEnumerator hose_slider_function_subtraction()
	{
		
		int a = 100;
		while(a > -1 && !loop_breaker)
		{
			if(hose_slider.GetComponent<Slider>().value <= 4)
			{
				StartCoroutine(hose_slider_function_addition());
				break;
				
			}
			hose_slider.GetComponent<Slider>().value = a;
			yield return new WaitForSeconds(delay);
			a = a - 3;
		}
	}

	IEnumerator turn_on_slider()
	{
		yield return new WaitForSeconds(1);
		slider_fuel_filler.SetActive(true);
		set_yes_collided_with_nosel();
	}

	public void time_to_break_loop()
	{
		loop_breaker = true;
		not_touched = true;
		// Judges the swinging slider's value at the tap.
		value_calculator_slider_hose(hose_slider.GetComponent<Slider>().value);
	}
	public void value_calculator_slider_hose(float a)
	{
		GameObject.Find("Button_Screen_Touch_Detection").gameObject.SetActive(false);
		// For example, a tap at 42 succeeds and one at 66 fails. Given the sweep values, the
		// reachable wins are 39 to 63 going up and 40 to 64 going down.
		if(a >= 39 && a <= 64)
		{
			success_hose = true;
			fail_hose = false;
		
		}
		else 
		{
			fail_hose = true;
			
			success_hose = false;
		}
		
	}
	/// <summary>
	/// Any call marks arrival, whatever a is, and nothing in this class clears it.
	/// </summary>
	public void set_Arrived_At_Destination(bool a)
	{
		arrived_at_destination = true;

	}
}
