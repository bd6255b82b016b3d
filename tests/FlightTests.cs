/*
 * Tests for the flight levels: calibration, the timed engine-failure and storm sequences, landing
 * speed, crash and parking outcomes, and the plane's pose scripts. Most tests load a level or rig
 * a script, trigger it with a plane tagged Player, and then run the clock in steps, asserting what
 * has appeared, vanished or started playing at each step. The steps bracket every timed event, so
 * the chosen durations encode the scripts' timelines.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Aeroplane;
using Xunit;

public class FlightTests : GameTest {
	/// <summary>
	/// The plane is a Player-tagged object with a Rigidbody, which the trigger scripts read.
	/// </summary>
	static GameObject Plane () {
		GameObject plane = Tagged("Player", "Plane");
		plane.AddComponent<Rigidbody>();
		return plane;
	}

	[Fact]
	public void CalibrationCountsDownAndSendsTheHeldTilt () {
		Play("Level5");
		InputSetupScript setup = Rig<InputSetupScript>("Calibration");
		GameObject button = Scenes.Make("Calibrate Button");
		Scenes.Make("Prompt", button);
		Text timer = Scenes.Make<Text>("Timer", button, false);
		timer.text = "3";
		Engine.Frame(0.02f);
		Find("Calibration").SendMessage("CallibrateInput", button.transform);
		Input.acceleration = new Vector3(0.3f, 0, 0);
		Assert.True(Find("Prompt") == null && Find("controls") == null);
		// The countdown drops from 3 to 2 after about a second. After 3.05 s in all, the held tilt
		// of 0.3 is handed to the propeller's controller and the controls come back.
		Engine.Run(1.05f);
		Assert.Equal("2", timer.text);
		Engine.Run(2f);
		Assert.Equal(0.3f, Find("AircraftPropeller").GetComponent<AeroplaneController>().initialAccelValue);
		Assert.True(Find("controls") != null && Find("Calibration") == null);
	}

	[Fact]
	public void EngineFailureTimeline () {
		Play("Level5");
		Engine.Run(0.2f);
		foreach (string voice in new[] { "explosion_panic", "right_engine", "mayday", "do_copy_control", "visual", "buckleup", "might_not_make_it" })
			Scenes.Sound(voice);
		GameObject plane = Plane();
		AeroplaneController engine = plane.AddComponent<AeroplaneController>();
		engine.EnginePower = 5;
		// Nine parts are created, all active except the last. Child 4 gets the Animator, and child
		// 0 is the part that enters the trigger.
		for (int i = 0; i < 9; i++) Scenes.Make("Plane Part " + i, plane, i != 8);
		Animator elevator = plane.transform.GetChild(4).gameObject.AddComponent<Animator>();
		Airplane_Trigger_Enter_Trigger trigger = Rig<Airplane_Trigger_Enter_Trigger>();
		trigger.camera_rig.SetActive(true);
		Touch(trigger, "OnTriggerEnter", plane.transform.GetChild(0).gameObject);
		// On entry the engine power drops to 0, the elevator fault is set, the hidden ninth part
		// is shown, and the controls and camera rig are hidden.
		Assert.True(engine.EnginePower == 0 && Find("plane_sound") != null && elevator.GetBool("elevator_problem") && Find("Plane Part 8") != null);
		Assert.True(Find("Controls") == null && Find("camera_rig") == null);
		Engine.Run(5.05f);
		// About 5 s later the power is back at 10, sparks replace the engine sound, the ninth part
		// is hidden again, and the controls return.
		Assert.True(engine.EnginePower == 10 && Find("sparks") != null && Find("plane_sound") == null && Find("Plane Part 8") == null);
		Assert.True(Find("Controls") != null && Find("camera_rig") != null);
		Engine.Run(6f);
		// The explosion and its panic voice come by 11.05 s, and the fire engine with the
		// right_engine voice comes by 13.05 s.
		Assert.True(Find("explosion") != null && Find("fire_engine") == null);
		Assert.True(Find("explosion_panic").GetComponent<AudioSource>().isPlaying);
		Engine.Run(2f);
		Assert.True(Find("fire_engine") != null && Find("right_engine").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void StormTimelineRunsOnce () {
		Play("Level8");
		Scenes.Sound("mayday");
		Scenes.Sound("buckleup");
		Now_Simulate_Scene_Crash_Landing_Water storm = Rig<Now_Simulate_Scene_Crash_Landing_Water>();
		Plane_Shake_Script shake = storm.plane_child.AddComponent<Plane_Shake_Script>();
		shake.enabled = false;
		// Entering starts the crowd sound. After 3.05 s the plane shakes and the fire, the
		// collision and the landing prompt appear. The collision is gone 2 s later with mayday
		// playing, and buckleup follows 2 s after that.
		Touch(storm, "OnTriggerEnter", Plane());
		Assert.True(Find("crowd_concern").GetComponent<AudioSource>().isPlaying);
		Engine.Run(3.05f);
		Assert.True(shake.enabled && Find("fire") != null && Find("thunder_storm_collided") != null && Find("land_it_text") != null);
		Engine.Run(2f);
		Assert.True(Find("thunder_storm_collided") == null && Find("mayday").GetComponent<AudioSource>().isPlaying);
		Engine.Run(2f);
		Assert.True(Find("buckleup").GetComponent<AudioSource>().isPlaying);
		Engine.Run(20f);
		Assert.Null(Find("land_it_text"));
		// A second entry after the timeline does not restart the crowd sound, so the sequence runs
		// once.
		Touch(storm, "OnTriggerEnter", Plane());
		Assert.False(Find("crowd_concern").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void LandingAtFortyOrLessCompletesAndFasterFails () {
		foreach (var landing in new[] { ("Level5", 40f), ("Level5", 40.5f), ("Level8", 40f), ("Level8", 40.5f) }) {
			Play(landing.Item1);
			Scenes.Sound("we_are_alive");
			Plane_Shake_Script shake = Scenes.Make<Plane_Shake_Script>("Plane_03");
			Plane_Magnitude_Checker checker = Rig<Plane_Magnitude_Checker>();
			GameObject plane = Plane();
			plane.rigidbody.velocity = new Vector3(0, 0, landing.Item2);
			Touch(checker, "OnTriggerEnter", plane);
			Engine.Frame(0.02f);
			// Arriving at 40 completes the level, and 40.5 fails it. The fail explosion shows only
			// on Level5. EnginePower 2 marks a Level5 failure or a Level8 success. Shake is
			// enabled on Level8 either way.
			bool fast = landing.Item2 > 40, level8 = landing.Item1 == "Level8";
			Assert.Equal(!fast, Find("level_completed_camera") != null);
			Assert.Equal(fast, Find("level_fail_camera") != null);
			Assert.Equal(fast && !level8, Find("level_fail_explosion") != null);
			Assert.Equal(fast != level8, Find("AircraftPropeller").GetComponent<AeroplaneController>().EnginePower == 2);
			Assert.Equal(level8, shake.enabled);
			Assert.Null(Find("Main Camera"));
			Engine.Run(4f);
			Assert.NotNull(Find(fast ? "Level Fail Dialog" : "Level Complete Dialog"));
		}
	}

	[Fact]
	public void PlaneInTheOceanFailsAndOnTheParkingSpotCompletes () {
		PlaneCollisionDetection plane = Rig<PlaneCollisionDetection>("Plane");
		plane.gameObject.AddComponent<Rigidbody>();
		Plane_Camera_Rig rig = Scenes.Make<Plane_Camera_Rig>("Propellor Plane Camera Rig");
		Touch(plane, "OnTriggerEnter", Scenes.Make("Ocean Water"));
		Assert.True(rig.planeDestroyed);
		// Hitting the ocean marks the rig's plane as destroyed, and the fail dialog appears by
		// 0.75 s.
		AppearsAfter(0.75f, "levelFailDialog");
		Touch(plane, "OnTriggerEnter", Scenes.Make("ParkingSpot"));
		Assert.True(plane.rigidbody.isKinematic);
		Engine.Run(1.05f);
		// On the parking spot the plane is frozen. The completion animation shows after about 1 s,
		// and its dialog by 4.55 s.
		Assert.True(Find("levelCompleteAnimation") != null && Find("levelCompleteDialog") == null);
		Engine.Run(3.5f);
		Assert.NotNull(Find("levelCompleteDialog"));
	}

	[Fact]
	public void ThunderStormCyclesEveryFourteenSeconds () {
		Simulate_Thunder_Storm_Level8 storm = Rig<Simulate_Thunder_Storm_Level8>();
		AudioSource thunder = storm.thunder_storm_sound.AddComponent<AudioSource>();
		thunder.enabled = false;
		// Each 14 s cycle is 1 + 2 + 8 + 3 seconds. Lightning is shown at 1 s, and by 3 s it is
		// hidden with thunder on. Thunder is off by 11 s, and lightning is still hidden at 14 s
		// before the next cycle repeats.
		for (int cycle = 0; cycle < 2; cycle++) {
			Engine.Run(1f);
			Assert.True(Find("lightening_particles") != null && !thunder.enabled);
			Engine.Run(2f);
			Assert.True(Find("lightening_particles") == null && thunder.enabled);
			Engine.Run(8f);
			Assert.False(thunder.enabled);
			Engine.Run(3f);
			Assert.Null(Find("lightening_particles"));
		}
	}

	[Fact]
	public void EvacuationSlidesPlayInTurnThenEnd () {
		Animation_Done_Call_Other_Animation slides = Rig<Animation_Done_Call_Other_Animation>("Slides");
		Animator planeAnimator = slides.plane.AddComponent<Animator>();
		planeAnimator.enabled = false;
		Click("Slides", "animation_done_call_it_now");
		// The click enables the plane's animator at once. The slide then shows by 2.05 s, and
		// man_sliding_0 appears by 6.05 s and man_sliding_1 by 7.05 s. Each is removed about 4 s
		// after it starts, and the Slides object goes with the last one.
		Assert.True(planeAnimator.enabled);
		Engine.Run(2.05f);
		Assert.NotNull(Find("slider_animation"));
		Engine.Run(4f);
		Assert.True(Find("man_sliding_0") != null && Find("man_sliding_1") == null);
		Engine.Run(1f);
		Assert.NotNull(Find("man_sliding_1"));
		Engine.Run(3f);
		Assert.True(Find("man_sliding_0") == null && Find("man_sliding_1") != null);
		Engine.Run(2f);
		Assert.True(Find("man_sliding_1") == null && Find("Slides") == null);
	}

	[Fact]
	public void ShakeAndDipSetThePlanesPose () {
		Plane_Shake_Script shake = Scenes.Make<Plane_Shake_Script>("Shaker");
		Plane_Dip_Mechs dip = Scenes.Make<Plane_Dip_Mechs>("Dipper");
		dip.new_tilt_dips = 0.5f;
		dip.transform.localEulerAngles = new Vector3(0, 30, 0);
		Engine.Frame(0.02f);
		Assert.Equal(Mathf.Sin(0.4f), shake.transform.localPosition.x, 4);
		Assert.Equal(Mathf.Sin(0.4f), shake.transform.localEulerAngles.z, 3);
		// The roll is new_tilt_dips times the yaw: 0.5 × 30 gives 15.
		Assert.Equal(15f, dip.transform.localEulerAngles.z, 3);
		dip.transform.localEulerAngles = new Vector3(0, 350, 0);
		Engine.Frame(0.02f);
		// A yaw of 350 is read as -10, so the roll is -5, which reads as 355.
		Assert.Equal(355f, dip.transform.localEulerAngles.z, 3);
	}
}
