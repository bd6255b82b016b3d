/*
 * Places ground-vehicle parking and handover scripts in running levels and drives their triggers
 * by hand. Each script is made through Rig, so its GameObject fields point at named inactive
 * objects that the assertions can find once switched on. Helpers build a tagged ambulance with
 * thirteen children and a patient under a disabled spline walker. AssertParked checks the state
 * that both ambulance parkers must leave.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests : GameTest {
	[Fact]
	public void PushBackParksAndCompletes () {
		Play("Level4");
		// A 3.7 s stay by a HeavyTruck completes the level and removes the parking ring object.
		Stay(Rig<Push_Back_Parker>(), Tagged("HeavyTruck"), 3.7f);
		Assert.True(Find("Level Complete Dialog") != null && Find("bus_parking_radial_image") == null);
	}

	[Fact]
	public void ReverseSwitchHandsOverCamerasAndCarOnceAndTheTugFollows () {
		Play("Level4");
		Engine.Run(2f);
		// The trigger is a child of "Reverse Switch", so hiding the parent after handover is
		// visible through Find.
		Reverse_Camera_Switch reverse = Rig<Reverse_Camera_Switch>("Reverse Trigger", Scenes.Make("Reverse Switch"));
		reverse.plane_parked.SetActive(true);
		Airplane_Push_Back_Mechs tug = Scenes.Make<Airplane_Push_Back_Mechs>("Tug");
		// The tug follows new_push_back's transform; one frame after handover it should stand at
		// (3, 0, 4).
		tug.target = reverse.new_push_back.transform;
		tug.target.position = new Vector3(3, 0, 4);
		// One frame runs before the touch so the new scripts have started.
		Engine.Frame(0.02f);
		Touch(reverse, "OnTriggerEnter", Tagged("back_detector"));
		Assert.Equal("Now take the plane to the warehouse", Find("Objective Text").GetComponent<Text>().text);
		Assert.Equal(500, Find("Main Camera 2").GetComponent<Camera>().farClipPlane);
		Assert.True(Find("new_push_back") != null && Find("parker") != null && Find("plane_parked") == null && Find("Reverse Switch") == null);
		// Handover is expected to switch the vehicle controls to car 1.
		Assert.Equal(1, Find("MAIN").GetComponent<Vehicle_Controls>().car);
		Engine.Frame(0.02f);
		Assert.Equal(new Vector3(3, 0, 4), tug.transform.position);
	}

	static GameObject Ambulance () {
		GameObject ambu = Tagged("Ambulance", "Ambulance");
		ambu.AddComponent<Rigidbody>();
		for (int i = 0; i < 13; i++) Scenes.Make("Ambulance Part " + i, ambu);
		// The door animator sits on child index 12, the last of the 13 parts.
		Scenes.Make<Animator>("Ambulance Doors", ambu.transform.GetChild(12).gameObject);
		return ambu;
	}
	// The patient's Animator and, on its parent, the walker that carries it; both off until parked.
	static GameObject Patient () {
		Scenes.Make<SWS.splineMove>("Patient Carrier").enabled = false;
		Animator patient = Scenes.Make<Animator>("Patient", Find("Patient Carrier"));
		patient.enabled = false;
		return patient.gameObject;
	}
	static void AssertParked (GameObject ambu, string pose) {
		Assert.Equal(Find(pose).transform.position, ambu.transform.position);
		// Yaw is compared to 90 with precision 3.
		Assert.Equal(90f, ambu.transform.eulerAngles.y, 3);
		Assert.True(ambu.rigidbody.isKinematic && Find("Ambulance Doors").GetComponent<Animator>().GetBool("open_door"));
		Assert.True(Find("Patient").GetComponent<Animator>().enabled && Find("Patient Carrier").GetComponent<SWS.splineMove>().enabled);
		Assert.True(Find("Main Camera") == null && Find("Controls") == null);
	}

	[Fact]
	public void AmbulanceParksAtItsPoseAndTheTrolleyCompletesTheLevel () {
		// The same parked state is checked for two scripts, each looking for its own pose object.
		foreach (string pose in new[] { "ambulance_pos", "ambu_parker" }) {
			Play("Level7");
			GameObject ambu = Ambulance();
			Transform parked = Scenes.Make(pose).transform;
			parked.position = new Vector3(5, 0, 5);
			parked.eulerAngles = new Vector3(0, 90, 0);
			if (pose == "ambulance_pos") {
				Fire_Truck_Parker zone = Rig<Fire_Truck_Parker>();
				zone.ambu = ambu;
				zone.getting_man_on_ambulance = Patient();
				Stay(zone, ambu, 5.8f);
				AssertParked(ambu, pose);
				Assert.True(Find("take_paitent") != null && Find("camera_1") != null && Find("Fire_Truck_Parker") == null);
			} else {
				Patient_Let_Go zone = Rig<Patient_Let_Go>();
				zone.ambu = ambu;
				zone.getting_man_on_ambulance = Patient();
				// The trolley's walker starts disabled so its enabling, 1 s after parking, can be
				// observed; the level completes 2 s later.
				zone.trolly.AddComponent<SWS.splineMove>().enabled = false;
				Stay(zone, ambu, 5.8f);
				AssertParked(ambu, pose);
				Assert.NotNull(Find("sec_camera"));
				Engine.Run(1f);
				Assert.True(Find("trolly") != null && zone.trolly.GetComponent<SWS.splineMove>().enabled);
				Engine.Run(2f);
				Assert.NotNull(Find("Level Complete Dialog"));
			}
		}
	}

	[Fact]
	public void TrolleyAboardClosesTheDoorsAndGivesControlBack () {
		Play("Level7");
		Engine.Run(2f);
		GameObject ambu = Ambulance();
		// Kinematic body and handbrake are set by hand so their release by the trigger can be
		// seen.
		ambu.rigidbody.isKinematic = true;
		Change_Camera_and_Animation change = Rig<Change_Camera_and_Animation>();
		change.ambu = ambu;
		change.other_camera.SetActive(true);
		Find("MAIN").SendMessage("HandBrakeDown");
		Animator doors = Find("Ambulance Doors").GetComponent<Animator>();
		Touch(change, "OnTriggerEnter", Tagged("Trolly", "Trolley"));
		// Cameras swap about 1 s after the trolley enters. The trolley is gone and the doors
		// closing by 3 s, control returns by 4 s, and the close flag clears by 6 s.
		Engine.Run(1.05f);
		Assert.True(Find("sec_camera") != null && Find("other_camera") == null);
		Engine.Run(2f);
		Assert.True(Find("Trolley") == null && doors.GetBool("close_door"));
		Engine.Run(1f);
		Assert.True(Find("Main Camera") != null && Find("Controls") != null && Find("sec_camera") == null);
		Assert.False(Find("MAIN").GetComponent<Vehicle_Controls>().handBrake || ambu.rigidbody.isKinematic);
		Engine.Run(2f);
		Assert.False(doors.GetBool("close_door"));
	}

	[Fact]
	public void FireTruckParksInLevel6WithItsHoseControls () {
		Play("Level6");
		Fire_Truck_Parker zone = Rig<Fire_Truck_Parker>();
		// The original truck is switched on so its hiding on park can be checked.
		zone.fire_original_truck.SetActive(true);
		Stay(zone, Tagged("Fire_Bragde"), 5.8f);
		foreach (string shown in new[] { "fire_truck", "fire_button", "pause_button", "fire_slider" }) Assert.NotNull(Find(shown));
		Assert.True(Find("fire_original_truck") == null && Find("Main Camera") == null && Find("Controls") == null);
	}
}
