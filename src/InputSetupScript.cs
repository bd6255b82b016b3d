/*
 * CallibrateInput hides the button's child 0 and shows child 1 as a countdown Text that drops by
 * one each second. After 3 s it stores Input.acceleration.x as the starting tilt, shows the
 * controls, sends that value to AircraftPropeller through SetInitialAccelValue and deactivates
 * this object. Deactivating the object stops the self-restarting countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InputSetupScript : MonoBehaviour {

	public GameObject controls;

	private float initialAccelVal;
	private Text timerText;

	// Use this for initialization
	void Start () {
		controls.SetActive(false);
	}

	public void CallibrateInput(Transform button){
		button.GetChild(0).gameObject.SetActive(false);
		GameObject timerActivator = button.GetChild(1).gameObject;
		timerActivator.SetActive(true);
		timerText = timerActivator.GetComponent<Text>();
		StartCoroutine(TimerText(1));
		StartCoroutine(SetInitialAccelVal(3));
	}

	IEnumerator TimerText(float delay){
		yield return new WaitForSeconds(delay);
		// The text must hold an integer; int.Parse throws on anything else.
		timerText.text = (int.Parse(timerText.text) - 1).ToString();
		// Each tick schedules the next one, so the chain ends only when this object is
		// deactivated.
		StartCoroutine(TimerText(1));
	}

	IEnumerator SetInitialAccelVal(float delay){
		yield return new WaitForSeconds(delay);
		initialAccelVal = Input.acceleration.x;
		controls.SetActive(true);
		GameObject.Find("AircraftPropeller").SendMessage("SetInitialAccelValue", initialAccelVal);
		gameObject.SetActive(false);
	}
}
