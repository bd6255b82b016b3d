/*
 * Drives Level2's fuelling stage. A helper builds the hose minigame inside the running level and
 * points each hose field at a freshly made object. The tests then tap while the swinging slider is
 * inside a chosen window. A hit is expected to fly the hose to the nozzle and fill the fuel gauge
 * up to the level-complete dialog, and a miss to drop it to a fail point and the fail dialog. A
 * separate class parks the tanker in its zone and checks the saved checkpoint and the objects
 * swapped in afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FuelTests : GameTest {
	/// <summary>
	/// Play first runs the level past its loading screen and objective dialog, so the hose rig is
	/// built into a live scene rather than an empty one.
	/// </summary>
	Hose_Attacher Hose () {
		Play("Level2");
		Scenes.Make("Button_Screen_Touch_Detection");
		// The three fail points sit at y = -10, which is why the miss test expects the hose to
		// have dropped below y = -5.
		for (int i = 1; i <= 3; i++) Scenes.Make("destination_fail_" + i).transform.position = new Vector3(0, -10, 0);
		Hose_Attacher hose = Scenes.Make<Hose_Attacher>("Attach The Hose");
		hose.hose_slider = Scenes.Make<Slider>("Hose Slider").gameObject;
		hose.hose_slider.GetComponent<Slider>().maxValue = 100;
		hose.hose_object = Tagged("Hose", "Hose");
		hose.hose_left_position = Scenes.Make("Hose Left");
		hose.hose_left_position.transform.position = new Vector3(-5, 0, 0);
		hose.hose_right_position = Scenes.Make("Hose Right");
		hose.hose_right_position.transform.position = new Vector3(5, 0, 0);
		hose.destination = Scenes.Make<Hose_Arrived_At_Destination>("Nozzle").gameObject;
		hose.destination.transform.position = new Vector3(0, 0, 10);
		// The fuel slider and tutorial start inactive (the false argument), so the success test
		// can see the fuel slider being switched on later.
		hose.slider_fuel_filler = Scenes.Make<Slider>("Fuel Slider", null, false).gameObject;
		hose.slider_fuel_filler.GetComponent<Slider>().maxValue = 100;
		hose.canvas_that_one = Scenes.Make("Hose Canvas");
		hose.tutorial = Scenes.Make("Tutorial", null, false);
		hose.delay = 0.02f;
		hose.speed = 5;
		hose.fuel_rate = 1;
		return hose;
	}

	// A tap on the touch detection button once the swinging slider has reached the value.
	static void TapBetween (Hose_Attacher hose, float low, float high) {
		Slider slider = hose.hose_slider.GetComponent<Slider>();
		while (slider.value < low || slider.value > high) Engine.Frame(0.02f);
		Click("Attach The Hose", "time_to_break_loop");
	}

	[Fact]
	public void AHitFliesTheHoseToTheNozzleAndFillsTheFuelToComplete () {
		Hose_Attacher hose = Hose();
		// Half a second in, the swinging hose is expected to be left of centre, toward Hose Left
		// at x = -5.
		Engine.Run(0.5f);
		Assert.True(hose.hose_object.transform.position.x < 0);
		// 45 to 60 counts as a hit; the miss test taps in 66 to 100.
		TapBetween(hose, 45, 60);
		Assert.True(hose.success_hose);
		Assert.Null(Find("Button_Screen_Touch_Detection"));
		// Steps at most 200 frames (4 s of game time) toward the nozzle at (0, 0, 10), then
		// asserts the 0.1 bound, so a hose that stalls fails the test instead of hanging it.
		for (int i = 0; i < 200 && Vector3.Distance(hose.hose_object.transform.position, hose.destination.transform.position) > 0.1f; i++)
			Engine.Frame(0.02f);
		Assert.True(Vector3.Distance(hose.hose_object.transform.position, hose.destination.transform.position) <= 0.1f);
		// No physics runs here, so the arrival trigger the nozzle would get is sent by hand.
		Touch(hose.destination.GetComponent<Hose_Arrived_At_Destination>(), "OnTriggerEnter", hose.hose_object);
		Engine.Run(1.1f);
		Assert.NotNull(Find("Fuel Slider"));
		Engine.Run(2.1f);
		// 1.1 s after arrival the fuel slider is on; 2.1 s later it is expected at its full 100
		// and the hose canvas gone.
		Assert.Equal(100f, hose.slider_fuel_filler.GetComponent<Slider>().value);
		Assert.Null(Find("Hose Canvas"));
		Assert.NotNull(Find("Level Complete Dialog"));
	}

	[Fact]
	public void AMissFliesTheHoseToAFailPointAndFailsTheLevel () {
		Hose_Attacher hose = Hose();
		TapBetween(hose, 66, 100);
		Assert.True(hose.fail_hose);
		// Brackets the fail dialog between 2.9 s and 3.1 s after the tap.
		Engine.Run(2.9f);
		Assert.Null(Find("Level Fail Dialog"));
		Assert.True(hose.hose_object.transform.position.y < -5);
		Engine.Run(0.2f);
		Assert.NotNull(Find("Level Fail Dialog"));
		Assert.Null(Find("Hose Canvas"));
	}
}

public class TankerTests : GameTest {
	[Fact]
	public void TankerFillsSavesTheCheckpointAndStartsTheFillers () {
		Play("Level2");
		Engine.Run(2f);
		Stop_Tanker_Fill_The_Plane zone = Find("Fuel_Tanker_Parking").GetComponent<Stop_Tanker_Fill_The_Plane>();
		// An enter and then a trigger-stay every physics step for 3.7 s; afterwards the checkpoint
		// is stored as the string "true".
		Stay(zone, Tagged("Fuel_Tanker"), 3.7f);
		Assert.Equal("true", PlayerPrefs.GetString("check_point_level2"));
		Assert.True(Find("Filler 1") != null && Find("Filler 2") != null && Find("Fueler") == null && Find("Tanker Ring") == null);
		Assert.True(Find("Controls") == null && Find("Pause Button") != null);
	}
}
