/*
 * Exercises the level shell that the gameplay scenes share. Most steps send button messages to the
 * "Gameplay Script" object and read back the scene, PlayerPrefs, time scale and the engine log.
 * The tests cover loading and objective dialogs, pause and resume, each level's delay before the
 * driving controls appear and the Level2 checkpoint. They also cover fail and complete dialogs
 * that show once, the interstitial tag cycle, unlock progression, next-level routing, camera
 * cycling and the vehicle buttons. Each test starts from a fresh prefs file, so unlock and counter
 * values come only from what the test sets or earlier loops store.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;
using Xunit;

public class LevelShellTests : GameTest {
	/// <summary>
	/// Reads the label that each level's objective dialog fills.
	/// </summary>
	static string Objective { get { return Find("Objective Text").GetComponent<Text>().text; } }

	[Fact]
	public void LevelRunsFromLoadingThroughPauseToCompleteAndNext () {
		Engine.LoadLevel("Level3");
		// One frame in, the loading screen is up and the controls are not; 1.2 s later the loading
		// screen is expected gone and the objective shown.
		Engine.Frame(0.02f);
		Assert.NotNull(Find("Loading"));
		Assert.Null(Find("Controls"));
		Engine.Run(1.2f);
		Assert.Null(Find("Loading"));
		Assert.Equal("Time to get this thing in the AIR!!!", Objective);
		Click("Gameplay Script", "Ok_dailoug_pressed");
		Assert.True(Find("cpt_speaking").GetComponent<AudioSource>().isPlaying);
		Click("Gameplay Script", "pause_game_play");
		// Pause is expected to set time scale to exactly 0.0000001, hide GP and disable the main
		// camera's listener; resume restores 1 and GP.
		Assert.Equal(0.0000001f, Time.timeScale);
		Assert.NotNull(Find("Pause Dialog"));
		Assert.False(Find("Main Camera").GetComponent<AudioListener>().enabled);
		Assert.Null(Find("GP"));
		Click("Gameplay Script", "resume_game_play");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Pause Dialog"));
		Assert.NotNull(Find("GP"));
		// 8 s is Level3's controls delay, as the delay test below also checks.
		Engine.Run(8f);
		Assert.NotNull(Find("Controls"));
		PlayerPrefs.SetInt("already_level_unlocked", 3);
		Click("Gameplay Script", "level_complete_dailoug");
		Assert.NotNull(Find("Level Complete Dialog"));
		// Completing Level3 stores unlockLevel 4, one past the completed level.
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
		Click("Gameplay Script", "next_button_pressed");
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void EachLevelShowsItsObjective () {
		// Only prefixes are compared, and starts[i] belongs to Level i + 1.
		string[] starts = { "Time to take the passengers", "Lets Fuel the plane", "Time to get this thing", "Time to attach the big bird",
			"Oh no! The plane's tail", "Damn! The Plane has caught fire", "One of the passengers is injured", "Weather is quite bad" };
		for (int i = 0; i < 8; i++) {
			Engine.LoadLevel("Level" + (i + 1));
			Engine.Run(1.2f);
			Assert.StartsWith(starts[i], Objective);
		}
	}

	[Fact]
	public void ControlsComeBackAfterEachLevelsDelay () {
		// Each pair is a level and the seconds until its controls appear. The check asserts
		// absence at delay - 0.06 and presence at delay, so Level5's 0.1 s becomes a 0.04 s first
		// wait.
		foreach (var delay in new[] { ("Level1", 2f), ("Level3", 8f), ("Level5", 0.1f), ("Level6", 8f) }) {
			Play(delay.Item1);
			// Level6 is the only level here expected to start the everybodymove sound on play.
			Assert.Equal(delay.Item1 == "Level6", Find("everybodymove").GetComponent<AudioSource>().isPlaying);
			Engine.Run(delay.Item2 - 0.06f);
			Assert.Null(Find("Controls"));
			Engine.Run(0.06f);
			Assert.NotNull(Find("Controls"));
		}
		// Checked after the loop, on the Level6 scene that was loaded last.
		Assert.True(Find("Animated_Camera").GetComponent<Animator>().enabled);
	}

	[Fact]
	public void Level5StartsInFlightWithItsVoiceOvers () {
		// Level5 starts airborne with throttle at 1 and engine power 10, then vibrations by 2.1 s
		// and crowd concern by 12.1 s.
		Assert.Equal(1f, Play("Level5").Throttle.GetComponent<InputAxisScrollbar>().value);
		Assert.Equal(10f, Find("AircraftPropeller").GetComponent<AeroplaneController>().EnginePower);
		Engine.Run(2.1f);
		Assert.True(Find("vibrations").GetComponent<AudioSource>().isPlaying);
		Engine.Run(10f);
		Assert.True(Find("crowd_concern").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Level2CheckpointKeepsOnlyTheControlsAndPausesTheSecondaryCanvas () {
		// A stored checkpoint skips the tanker part: fillers present, fueler absent. Pause hides
		// only the secondary canvas, and home deletes the key.
		PlayerPrefs.SetString("check_point_level2", "true");
		Play("Level2");
		Assert.True(Find("Filler 1") != null && Find("Fueler") == null);
		Engine.Run(3f);
		Assert.NotNull(Find("Controls"));
		Assert.Null(Find("Camera Button"));
		Click("Gameplay Script", "pause_game_play");
		Assert.Null(Find("Secondary Canvas"));
		Assert.NotNull(Find("Controls"));
		Click("Gameplay Script", "resume_game_play");
		Assert.NotNull(Find("Secondary Canvas"));
		Click("Gameplay Script", "home");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("check_point_level2"));
	}

	[Fact]
	public void EscapePausesAndRestartReloadsTheLevel () {
		Play("Level4");
		// Escape is queued as pressed and one frame stepped so the game's update reads it.
		Input.pressed.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.NotNull(Find("Pause Dialog"));
		Click("Gameplay Script", "restart_game_play");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Pause Dialog"));
		// Restart is expected to log the screen with the level name and reset time scale to 1.
		Assert.True(Logged("Ads: logScreen(User restarted : Level4)"));
	}

	[Fact]
	public void FailOrCompleteShowsOnlyOncePerScene () {
		Play("Level1");
		// The first dialog wins. The later complete and fail calls and Escape leave only the fail
		// dialog, with a single vibrate and a single interstitial request logged and no unlock
		// stored.
		Click("Gameplay Script", "level_fail_dailoug");
		Click("Gameplay Script", "level_complete_dailoug");
		Click("Gameplay Script", "level_fail_dailoug");
		Input.pressed.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Null(Find("Pause Dialog"));
		Assert.NotNull(Find("Level Fail Dialog"));
		Assert.Null(Find("Level Complete Dialog"));
		Assert.Single(Engine.log.FindAll(l => l == "Vibrate"));
		Assert.Single(Engine.log.FindAll(l => l.StartsWith("Ads: getInterestitial")));
		Assert.False(PlayerPrefs.HasKey("unlockLevel"));
	}

	[Fact]
	public void InterstitialCyclesOverFiveTags () {
		for (int i = 0; i < 6; i++) {
			Play("Level1");
			Click("Gameplay Script", "level_fail_dailoug");
		}
		// Substring(22) strips the 22-character "Ads: getInterestitial(" prefix. Six fails yield
		// five distinct tags, and the sixth wraps to the first, with the counter surviving scene
		// loads.
		Assert.Equal(new[] { "AppLovinTag", "GamePlay", "GamePlay1", "GamePlay2", "GamePlay3", "AppLovinTag" },
			Engine.log.FindAll(l => l.StartsWith("Ads: getInterestitial")).ConvertAll(l => l.Substring(22).TrimEnd(')')));
	}

	[Fact]
	public void CompletingUnlocksTheNextLevelOnlyOnce () {
		// Each completion raises unlockLevel to level + 1. Replaying Level2 once it reaches 6
		// leaves it at 6, so it never moves down.
		for (int level = 1; level <= 5; level++) {
			Play("Level" + level);
			Click("Gameplay Script", "level_complete_dailoug");
			Assert.Equal(level + 1, PlayerPrefs.GetInt("unlockLevel"));
		}
		Play("Level2");
		Click("Gameplay Script", "level_complete_dailoug");
		Assert.Equal(6, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void CompletingLevels6To8LightsLevels7To9 () {
		// Both keys start at 6. Completing 6, 7 and 8 lifts the unlock to 9, and replaying 7 does
		// not lower it, so selection enables buttons 1 to 9 but not 10.
		PlayerPrefs.SetInt("unlockLevel", 6);
		PlayerPrefs.SetInt("already_level_unlocked", 6);
		foreach (string level in new[] { "Level6", "Level7", "Level8", "Level7" }) {
			Play(level);
			Click("Gameplay Script", "level_complete_dailoug");
		}
		Engine.LoadLevel("LevelSelection");
		Engine.Frame(0.02f);
		for (int i = 1; i <= 10; i++) Assert.Equal(i <= 9, Find("Level " + i).GetComponent<Button>().interactable);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelAndLevel8EndsInTheMainMenu () {
		// Next works without Play, straight after loading; Level8's next leads to MainMenu.
		for (int level = 1; level <= 8; level++) {
			Engine.LoadLevel("Level" + level);
			Click("Gameplay Script", "next_button_pressed");
			Assert.Equal(level < 8 ? "Level" + (level + 1) : "MainMenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void CameraButtonCyclesMainSecondThird () {
		Play("Level1");
		// The order is what successive presses give from the Main Camera start; after each press
		// exactly one of the three is active.
		string[] order = { "Second Camera", "Third Camera", "Main Camera" };
		foreach (string camera in order) {
			Click("Gameplay Script", "change_camera_prespective");
			foreach (string other in order) Assert.Equal(other == camera, Find(other) != null);
		}
	}

	[Fact]
	public void HandbrakeAndHoseButtonsToggle () {
		Play("Level6");
		// Waits out Level6's 8 s controls delay before pressing the buttons.
		Engine.Run(8f);
		Vehicle_Controls controls = Find("MAIN").GetComponent<Vehicle_Controls>();
		Click("Gameplay Script", "handBrake");
		Assert.True(controls.handBrake);
		Assert.Equal("handbrake_down", Find("HB").GetComponent<Image>().sprite.name);
		Click("Gameplay Script", "handBrake");
		Assert.False(controls.handBrake);
		Assert.Equal("handbrake_up", Find("HB").GetComponent<Image>().sprite.name);
		// Any finds the button while it is inactive; activating it lets Find reach it for the
		// sprite checks.
		Any("Fire_Hose_Button").SetActive(true);
		// The hose collider is the parked truck's child at index 7.
		BoxCollider hose = Find("FireTruck_parked").transform.GetChild(7).GetComponent<BoxCollider>();
		Click("Gameplay Script", "fire_hose_on");
		Assert.True(Find("Fire Hose") != null && hose.enabled && Find("Hose Nozzle").GetComponent<MoveAround>().enabled);
		Assert.Equal("fire_hose_down", Find("Fire_Hose_Button").GetComponent<Image>().sprite.name);
		Click("Gameplay Script", "fire_hose_on");
		Assert.False(Find("Fire Hose") != null || hose.enabled || Find("Hose Nozzle").GetComponent<MoveAround>().enabled);
		Assert.Equal("fire_hose_up", Find("Fire_Hose_Button").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void BusDoorsOpenWithPassengersThenClose () {
		Play("Level1");
		Animator doors = Find("Bus Doors").GetComponent<Animator>();
		// The opening press sets the open flag, enables passenger 1's transport and the handbrake,
		// and shows Door Camera. Passenger cameras follow at 2 s and 7 s.
		Click("Gameplay Script", "open_and_close_bus_doors");
		Assert.True(doors.GetBool("button_pressed_for_openning"));
		Assert.True(Find("Passenger 1").GetComponent<Now_Transport_Bus>().enabled);
		Assert.True(Find("Passenger 2").GetComponent<Animator>().GetBool("door_now_open"));
		Assert.True(Find("MAIN").GetComponent<Vehicle_Controls>().handBrake);
		Assert.NotNull(Find("Door Camera"));
		Engine.Run(2f);
		Assert.Null(Find("Door Camera"));
		Assert.NotNull(Find("Passenger Camera 1"));
		Engine.Run(5f);
		Assert.NotNull(Find("Passenger Camera 2"));
		// Made kinematic by hand so the closing press can be seen releasing the bus.
		Find("My_Passanger_Bus").GetComponent<Rigidbody>().isKinematic = true;
		Click("Gameplay Script", "open_and_close_bus_doors");
		Assert.True(doors.GetBool("button_pressed_for_closing"));
		Assert.False(Find("MAIN").GetComponent<Vehicle_Controls>().handBrake);
		Assert.False(Find("My_Passanger_Bus").GetComponent<Rigidbody>().isKinematic);
		Assert.NotNull(Find("Main Camera"));
		// Five seconds after closing, both door flags are expected cleared.
		Engine.Run(5f);
		Assert.False(doors.GetBool("button_pressed_for_openning") || doors.GetBool("button_pressed_for_closing"));
	}
}
