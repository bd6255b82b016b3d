// Stand-in for the vehicle controls asset on "MAIN": keeps the handbrake, accelerator, reverse and
// steering state of the vehicle being driven and which vehicle change_car moved to. It drives nothing.
using UnityEngine;

public class Vehicle_Controls : MonoBehaviour {
	public bool handBrake;
	public bool accelerator;
	public bool reverse;
	public bool steerLeft;
	public bool steerRight;
	public int car;

	void HandBrakeDown () { handBrake = true; }
	void HandBrakeUp () { handBrake = false; }
	void AcceleratorUp () { accelerator = false; }
	void ReverseUp () { reverse = false; }
	void SteerLeftUp () { steerLeft = false; }
	void SteerRightUp () { steerRight = false; }
	void change_car () { car++; }
}
