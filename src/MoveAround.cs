/*
 * Turns this object in place, since target is itself, from one-finger drags that start inside a
 * middle band of the screen. While it stays inside a trigger whose root is tagged Fire, it lowers
 * the emission rate of that fire's first child particle system and mirrors the rate on
 * fire_slider. Once the rate falls below zero, it hides the fire and asks for the level-complete
 * dialog two seconds later.
 */
using UnityEngine;
using System.Collections;

public class MoveAround : MonoBehaviour {

	public float RotationSpeed = 2f;
	public float touchSpeed = 2f;

	public float MinRotationSpeed = 2f;
	public float CarDecrementSpeed = 10f;
	public float MaxRotationSpeed = 500f;
	/// <summary>
	/// Touches count only when starting between one fifth of the screen height and that plus 1/1.65
	/// of the height; Screen size is read once at Start.
	/// </summary>
	private Rect DragArea;
	public float touchXDistance;
	public float touchYDistance;
	public GameObject target;
	public Vector2 touchDeltaPosition;
	public Vector2 touchDeltaPositionWindowPercentage;
	public Vector3 pos;
	public bool TouchRotateArea;
	public float fire_out_rate;
	GameObject fire_parent;
	public int eye_sight_factor;
	bool once;

	public GameObject fire_slider;
	// Use this for initialization
	void Start () {
		target = this.gameObject;
		DragArea = new Rect(0,Screen.height/5, Screen.width, Screen.height/1.65f);
	}
	void OnGUI()
	{
	}
	void OnTriggerStay(Collider col)
	{
		if(col.transform.root.tag == "Fire")
		{
			fire_parent = col.transform.root.gameObject;
			// The rate is lowered per physics step, not per second; a rate of 100 at a
			// fire_out_rate of 2 drops below zero after 51 steps.
			fire_parent.transform.GetChild(0).particleSystem.emissionRate = fire_parent.transform.GetChild(0).particleSystem.emissionRate - fire_out_rate;
			fire_slider.GetComponent<UnityEngine.UI.Slider>().value = fire_parent.transform.GetChild(0).particleSystem.emissionRate;
			
			if(fire_parent.transform.GetChild(0).particleSystem.emissionRate < 0)
			{
				fire_parent.SetActive(false);
				// once limits the dialog to a single request even if more fires burn out.
				if(!once){
				once = true;
				StartCoroutine(Level_complete());
				}
				
			}
				
	}
}

	IEnumerator Level_complete()
	{
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug ();		

	}
	
	// Update is called once per frame
	void Update () {

			gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, 0);

		if (Input.touchCount > 0) {

			Touch t = Input.GetTouch (0);
			if (t.phase == TouchPhase.Began) {
				// Rotation turns on only for a touch that begins in DragArea, and it stays on
				// until that touch ends, even if the finger leaves the band.
				if (DragArea.Contains (Input.GetTouch (0).position)) {
						
						TouchRotateArea = true;
				}
				
			}
			if(t.phase == TouchPhase.Ended)
				TouchRotateArea = false;
			

		}

		if (Input.touchCount > 0 && TouchRotateArea)
		{
			Touch t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Began)
			{
				
				// halted, so we can know where we are moving from the next time
				touchXDistance = 0;
				touchYDistance = 0;
			}
			
			
			
			
	
			touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			
			// The 1024 by 768 scaling cancels out, leaving deltaPosition times touchSpeed; a 20
			// pixel drag at a touchSpeed of 2 becomes 40.
			touchDeltaPositionWindowPercentage.x = 
				touchDeltaPosition.x * 100 / 1024 / 100;//width
			touchDeltaPositionWindowPercentage.y = 
				touchDeltaPosition.y * 100 / 768 / 100;//height
			
			touchDeltaPosition.x = 1024 * 
				touchDeltaPositionWindowPercentage.x * touchSpeed; //width x
			touchDeltaPosition.y = 768 * 
				touchDeltaPositionWindowPercentage.y * touchSpeed; //width x
			
			pos = transform.position;
			
			
		touchXDistance += touchDeltaPosition.x;
			
			// The angle is the scaled delta times deltaTime times 10, so a delta of 40 at 1/60
			// second turns about 6.7 degrees.
			this.transform.RotateAround(target.transform.position, Vector3.up, touchDeltaPosition.x * Time.deltaTime * 10f);
			this.transform.RotateAround(target.transform.position, Vector3.back, touchDeltaPosition.y * Time.deltaTime * 10f);
			
		}}
	
}
