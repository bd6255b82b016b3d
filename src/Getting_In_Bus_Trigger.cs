/*
 * Counts passengers entering this trigger. Each collider whose root is tagged Passenger raises the
 * count, tells its Now_Transport_Bus it has arrived, and is then deactivated.
 */
using UnityEngine;

public class Getting_In_Bus_Trigger : MonoBehaviour {

private int passenger_counter;

	public void set_passenger_counter(int a)
	{
		passenger_counter=a;
	}
	public int get_passenger_counter()
	{
		return passenger_counter;
	}


	void Start () {
	passenger_counter=0;
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag=="Passenger")
		{
			set_passenger_counter(get_passenger_counter()+1);
			col.transform.gameObject.GetComponent<Now_Transport_Bus>().boy_has_reached_position();
			col.transform.gameObject.SetActive(false);
		}
	}
}
