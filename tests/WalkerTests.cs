/*
 * Covers scripts tied to people on foot: a run-over check that fails the level, the Level1 gate
 * guard sequence, and a walker that pauses for vehicles. Triggers and collisions are sent by hand,
 * and each test walks game time forward in steps to bracket when each stage happens.
 */
using UnityEngine;
using Xunit;

public class WalkerTests : GameTest {
	[Fact]
	public void ABusOverAPersonFailsTheLevelTwoSecondsLater () {
		Play("Level1");
		GameObject person = Scenes.Make("Person");
		person.AddComponent<Animator>();
		for (int i = 0; i < 4; i++) Scenes.Make("Person Part " + i, person);
		Bus_Went_Over_Failed runOver = person.AddComponent<Bus_Went_Over_Failed>();
		Engine.Frame(0.02f);
		Touch(runOver, "OnCollisionEnter", Tagged("Passenger", "Walker"));
		// The bus collision is expected to set the person's run-over flag and bring the fail
		// dialog 2 s later.
		Touch(runOver, "OnCollisionEnter", Find("My_Passanger_Bus"));
		Assert.True(person.GetComponent<Animator>().GetBool("vehicle_over_the_person"));
		AppearsAfter(2f, "Level Fail Dialog");
	}

	[Fact]
	public void GateSequenceRunsOnceAndGivesControlBack () {
		Play("Level1");
		Engine.Run(2f);
		// The three voice objects are made first so the last one's playing state can be read at
		// the end.
		foreach (string sound in new[] { "hold_on_coming", "permit_here", "all_right_move_along" }) Scenes.Sound(sound);
		Open_Door_For_Bus gate = Rig<Open_Door_For_Bus>("Gate");
		gate.vehicle = Find("My_Passanger_Bus");
		gate.guard_animtion.SetActive(true);
		SWS.splineMove guard = gate.guard_animtion.AddComponent<SWS.splineMove>();
		guard.enabled = false;
		gate.guard_animtion.AddComponent<Animator>();
		Animator gateDoor = gate.slider_parent_animation.AddComponent<Animator>();
		Vehicle_Controls controls = Find("MAIN").GetComponent<Vehicle_Controls>();
		// Entry sets the handbrake and hides the controls. By 1.05 s the camera is swapped, the
		// bus is kinematic, the handbrake is released and the guard is walking. The guard pauses
		// by 8.55 s and resumes by 13.05 s, and by 20.05 s the gate is open, the guard stopped and
		// the trigger collider off.
		Touch(gate, "OnTriggerEnter", gate.vehicle);
		Assert.True(controls.handBrake && Find("Controls") == null);
		Engine.Run(1.05f);
		Assert.True(Find("camera_new") != null && Find("Main Camera") == null && gate.vehicle.rigidbody.isKinematic);
		Assert.True(!controls.handBrake && guard.enabled && !guard.paused);
		Engine.Run(7.5f);
		Assert.True(guard.paused);
		Engine.Run(4.5f);
		Assert.False(guard.paused);
		Engine.Run(7f);
		Assert.True(gateDoor.GetBool("open_the_gate") && guard.stopped && !gate.GetComponent<BoxCollider>().enabled);
		// The second entry is sent by hand although the collider is off, and control returns
		// within 2 s.
		Touch(gate, "OnTriggerEnter", gate.vehicle);
		Engine.Run(2f);
		Assert.True(Find("Controls") != null && Find("Main Camera") != null && Find("camera_new") == null);
		Assert.False(gate.vehicle.rigidbody.isKinematic || controls.handBrake);
		Assert.True(Find("all_right_move_along").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void WalkerWaitsForAVehicleAndResumesThreeSecondsAfterItLeaves () {
		// No level is played, so the walker runs in an empty scene.
		GameObject walker = Scenes.Make("Walker");
		SWS.splineMove spline = walker.AddComponent<SWS.splineMove>();
		Animator animator = walker.AddComponent<Animator>();
		Stop_That_Movement_Right_Now stop = Scenes.Make<Stop_That_Movement_Right_Now>("Walker Stop", walker);
		GameObject tanker = Tagged("Fuel_Tanker");
		Engine.Frame(0.02f);
		// A Player-tagged entry does not pause the walker; the Fuel_Tanker one does.
		Touch(stop, "OnTriggerEnter", Tagged("Player"));
		Assert.False(spline.paused);
		Touch(stop, "OnTriggerEnter", tanker);
		Assert.True(spline.paused && animator.GetBool("stop_movement"));
		// Exit and re-entry within 1 s keep the walker paused. It resumes only 3 s after the final
		// exit: still paused at 2.9 s, moving at 3.1 s.
		Touch(stop, "OnTriggerExit", tanker);
		Engine.Run(1f);
		Touch(stop, "OnTriggerEnter", tanker);
		Engine.Run(2.5f);
		Assert.True(spline.paused);
		Touch(stop, "OnTriggerExit", tanker);
		Engine.Run(2.9f);
		Assert.True(spline.paused);
		Engine.Run(0.2f);
		Assert.True(!spline.paused && animator.GetBool("start_movement") && !animator.GetBool("stop_movement"));
	}
}
