/*
 * Moves this object toward the object named Getting in The Bus Tigger at speed units per second,
 * facing it, until boy_has_reached_position stops the movement and shows in_bus_person.
 */
using UnityEngine;

public class Now_Transport_Bus : MonoBehaviour {

	GameObject bus_target;
	bool has_reached_position;

	public float speed;

	public GameObject in_bus_person;


	// Use this for initialization
	void Start () {
		bus_target = GameObject.Find("Getting in The Bus Tigger").gameObject;
	}
	
	// Update is called once per frame
	void Update () {

		if(gameObject.transform.position != bus_target.transform.position && !has_reached_position)
		{
			this.transform.LookAt(bus_target.transform);
		gameObject.transform.position = Vector3.MoveTowards(this.transform.position, bus_target.transform.position, speed*Time.deltaTime);
		}
	}

	public void boy_has_reached_position()
	{

		has_reached_position = true;
		in_bus_person.SetActive(true);
	}
}
