/*
 * Checks how Level4's fail and finish zones and Level8's police station react when objects touch
 * them, by driving the engine in fixed time steps and asserting which named objects exist
 * afterwards. Each case starts a level with Play, may advance time with Engine.Run or
 * Engine.Frame, fires OnTriggerEnter through Touch, and then checks timing with AppearsAfter or
 * further runs. Fail cases expect the "Controls" object to go away at once and a dialog to appear
 * after a delay.
 */
using UnityEngine;
using Xunit;

public class ZoneTests : GameTest {
	[Fact]
	public void FailZonesEndInTheFailDialogTwoSecondsLater () {
		foreach (string tag in new[] { "city", "Fire_Bragde", "Fuel_Tanker", "Ambulance" }) {
			Play("Level4");
			Engine.Run(2.1f);
			// "city" uses Call_Fail_Level, "Ambulance" uses Ambulance_Collided, and the two
			// vehicle tags share Level_Fail_Called.
			MonoBehaviour zone = tag == "city" ? Rig<Call_Fail_Level>() : tag == "Ambulance" ? Rig<Ambulance_Collided>() : (MonoBehaviour)Rig<Level_Fail_Called>();
			// A Player-tagged touch must not fail the level: controls stay and no dialog appears
			// even 2.1 s later.
			Touch(zone, "OnTriggerEnter", Tagged("Player"));
			Engine.Run(2.1f);
			Assert.True(Find("Controls") != null && Find("Level Fail Dialog") == null);
			Touch(zone, "OnTriggerEnter", Tagged(tag));
			Assert.Null(Find("Controls"));
			// The hand brake is expected on after every fail tag except "city".
			Assert.Equal(tag != "city", Find("MAIN").GetComponent<Vehicle_Controls>().handBrake);
			AppearsAfter(2f, "Level Fail Dialog");
		}
	}

	[Fact]
	public void HittingAnythingAboveTheSpeedLimitFails () {
		// 14 and 14.2 sit on either side of the 14.15 threshold that the asserts below use.
		foreach (float speed in new[] { 14f, 14.2f }) {
			Play("Level4");
			Engine.Run(2.1f);
			GameObject car = Scenes.Make("Car");
			car.AddComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
			Collision_On_Speed bumper = Scenes.Make<Collision_On_Speed>("Bumper", car);
			// One 0.02 s frame passes with the car already moving before the bumper touches the
			// wall.
			Engine.Frame(0.02f);
			Touch(bumper, "OnTriggerEnter", Scenes.Make("Wall"));
			Assert.Equal(speed > 14.15f, Find("Controls") == null);
			Engine.Run(2.1f);
			Assert.Equal(speed > 14.15f, Find("Level Fail Dialog") != null);
		}
	}

	[Fact]
	public void PlayerAtTheEndShowsTheFinishThenCompletes () {
		Play("Level4");
		Call_Complete_Level end = Rig<Call_Complete_Level>();
		// The banner starts inactive, so the Find below only passes once a Player touch shows it.
		Scenes.Make("Finish Banner", end.gameObject, false);
		Touch(end, "OnTriggerEnter", Tagged("bus"));
		Touch(end, "OnTriggerEnter", Tagged("Player"));
		Assert.NotNull(Find("Finish Banner"));
		AppearsAfter(3f, "Level Complete Dialog");
	}

	[Fact]
	public void PoliceStationLetsTwoPassengersOffThenSendsTheBusToPark () {
		Play("Level8");
		Engine.Run(2f);
		Scenes.Sound("heres_your_stop");
		Police_Station_Reached station = Rig<Police_Station_Reached>("Police Station");
		Scenes.Make("Station Marker", station.gameObject);
		foreach (GameObject inside in station.insider_person_man) inside.SetActive(true);
		GameObject bus = Find("My_Passanger_Bus");
		Animator doors = Find("Bus Doors").GetComponent<Animator>();
		// The door animator is switched off here so the assert after the first touch can see it
		// turned back on.
		doors.enabled = false;
		Vehicle_Controls controls = Find("MAIN").GetComponent<Vehicle_Controls>();
		Engine.Frame(0.02f);
		Touch(station, "OnTriggerEnter", bus);
		Assert.True(controls.handBrake && doors.enabled && Find("Station Marker") == null && Find("Controls") == null && Find("getting_off_button") != null);
		Engine.Run(2.05f);
		Assert.True(bus.rigidbody.isKinematic && !controls.handBrake && Find("heres_your_stop").GetComponent<AudioSource>().isPlaying);
		Click("Police Station", "button_pressed");
		Assert.True(doors.GetBool("button_pressed_for_openning") && Find("getting_off_camaera") != null && Find("getting_off_button") == null);
		// A second bus touch during unloading must not bring the getting-off button back.
		Touch(station, "OnTriggerEnter", bus);
		Assert.Null(Find("getting_off_button"));
		Engine.Run(2.05f);
		Assert.True(Find("getting_off_camaera") == null && Find("pass_camera_1") != null);
		// Passengers leave in steps: the first is outside 3 s after the passenger camera, the
		// second 2 s later, and then the button returns to close the doors.
		Engine.Run(3.05f);
		Assert.True(Find("insider_person_man_0") == null && Find("outside_person_man_0") != null && Find("outside_person_man_1") == null);
		Engine.Run(2.05f);
		Assert.True(Find("insider_person_man_1") == null && Find("outside_person_man_1") != null && Find("getting_off_button") != null);
		Click("Police Station", "button_pressed");
		Assert.True(doors.GetBool("button_pressed_for_closing") && Find("getting_off_button") == null && Find("pass_camera_1") == null);
		Engine.Run(3.05f);
		Assert.Equal("Fine! now that done! lets get the bus back to the parking area", Find("Objective Text").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(Find("now_park_bus") != null && Find("outside_person_man_0") == null && Find("Police Station") == null);
		Assert.False(bus.rigidbody.isKinematic);
	}
}
