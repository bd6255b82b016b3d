// The host's scene builders: each makes the objects that a scene's scripts look up by name or are
// handed in their public fields, with the game's scripts on them. No scene files and no art: blank
// sprites and silent clips with a length.
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;

/// <summary>
/// Objects are named exactly as the game's scripts and the host's click command look them up.
/// GameObject.Find matches whole names and only active objects, so renaming an object or starting
/// it inactive hides it from such lookups.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Level1 to Level8 share one builder, which tells them apart by the loaded level name;
	/// LoadLevel logs an error for any name with no entry here.
	/// </summary>
	public static void Register () {
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["LevelSelection"] = LevelSelection;
		for (int i = 1; i <= 8; i++) Engine.scenes["Level" + i] = Level;
	}

	/// <summary>
	/// While Engine.Build runs, SetActive and AddComponent wake nothing. The final pass wakes only
	/// objects active in the hierarchy, so a script on an inactive object gets Awake when something
	/// later activates it.
	/// </summary>
	public static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}
	public static T Make<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Make(name, parent, active).AddComponent<T>();
	}
	/// <summary>
	/// The clip is two seconds long and named after the object, so a non-looping sound reports
	/// isPlaying for 2 s of unscaled time after Play; setting loop keeps it playing until Stop.
	/// </summary>
	public static AudioSource Sound (string name, GameObject parent = null) {
		AudioSource sound = Make<AudioSource>(name, parent);
		sound.clip = new AudioClip(name, 2);
		return sound;
	}
	/// <summary>
	/// The Image is added first; Show prints its sprite, fill and alpha, then whether the Button is
	/// interactable.
	/// </summary>
	static GameObject Button (string name, GameObject parent, bool active = true) {
		GameObject button = Make<Image>(name, parent, active).gameObject;
		button.AddComponent<Button>();
		return button;
	}
	/// <summary>
	/// The container and its five children all start inactive, so a script must activate the
	/// container and each child to show them, and Find sees none of them before that.
	/// </summary>
	static GameObject Loading (GameObject parent) {
		GameObject loading = Make("Loading", parent, false);
		for (int i = 1; i <= 5; i++) Make("Loading " + i, loading, false);
		return loading;
	}

	/// <summary>
	/// Fields can be filled after AddComponent because Build wakes the scene only once this method
	/// returns.
	/// </summary>
	static void MainMenu () {
		Sound("MM").loop = true;
		Main_Menu_Script menu = Make<Main_Menu_Script>("Main Menu");
		GameObject ui = menu.gameObject;
		menu.loadingScreenObject = Loading(ui);
		// The dialog and its two buttons stay out of reach of the host's click command until the
		// dialog is activated.
		menu.RateDialog = Make("Rate Dialog", ui, false);
		Button("Feedback", menu.RateDialog);
		Button("Not Now", menu.RateDialog);
		menu.logo = Make<Image>("Logo", ui).gameObject;
		menu.PlayButton = Button("Play", ui);
		menu.RateButton = Button("Rate Us", ui);
		menu.MoreButton = Button("More Apps", ui);
		menu.RemoveAdsButton = Button("Remove Ads", ui);
		menu.app_invite = Button("Invite Friends", ui);
	}

	static void LevelSelection () {
		LevelSelectionScript select = Make<LevelSelectionScript>("Level Selection");
		GameObject ui = select.gameObject;
		// All ten buttons start at half alpha and not interactable, each with its own info sprite;
		// max_levels matches the arrays' length of 10.
		select.level = new GameObject[10];
		select.level_info = new Sprite[10];
		for (int i = 0; i < 10; i++) {
			select.level[i] = Button("Level " + (i + 1), ui);
			select.level[i].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
			select.level[i].GetComponent<Button>().interactable = false;
			select.level_info[i] = new Sprite("info_" + (i + 1));
		}
		select.level_info_game_object = Make<Image>("Level Info", ui).gameObject;
		select.unlockAllButton = Button("Unlock All", ui);
		select.loadingScreenObject = Loading(ui);
		select.max_levels = 10;
	}

	// One shell for Level1..Level8: the level's own mechanics are placed beside it.
	static void Level () {
		// LoadLevel sets this name before calling the builder, which lets one builder vary by
		// level.
		string level = Application.loadedLevelName;
		GamePlay_Script gp = Make<GamePlay_Script>("Gameplay Script");
		Sound("GP").loop = true;
		foreach (string name in new[] { "Button", "Level_fail", "Level_complete", "bus_door", "cpt_speaking", "vibrations", "decent", "problem_with_plane", "crowd_concern", "everybodymove" })
			Sound(name);
		// Only the main camera starts active, and it alone carries the AudioListener; the other
		// eight cameras start inactive.
		gp.main_camera = Make<Camera>("Main Camera").gameObject;
		gp.main_camera.AddComponent<AudioListener>();
		gp.second_camera = Make<Camera>("Second Camera", null, false).gameObject;
		gp.third_camera = Make<Camera>("Third Camera", null, false).gameObject;
		gp.main_camera_change = Make<Camera>("Main Camera 2", null, false).gameObject;
		gp.second_camera_change = Make<Camera>("Second Camera 2", null, false).gameObject;
		gp.third_camera_change = Make<Camera>("Third Camera 2", null, false).gameObject;
		gp.door_opening_camera = Make<Camera>("Door Camera", null, false).gameObject;
		gp.passenger_look_at_camera_1 = Make<Camera>("Passenger Camera 1", null, false).gameObject;
		gp.passenger_look_at_camera_2 = Make<Camera>("Passenger Camera 2", null, false).gameObject;
		// The object stays active, but its Animator is disabled.
		Make<Animator>("Animated_Camera").enabled = false;

		GameObject canvas = Make("Canvas");
		gp.gp_1 = Make("Controls", canvas);
		Button("HB", gp.gp_1);
		gp.Throttle = Make<InputAxisScrollbar>("Throttle", gp.gp_1).gameObject;
		gp.gp_2 = Button("Pause Button", canvas);
		gp.gp_3 = Button("Camera Button", canvas);
		gp.gp_4 = Button("Bus Door Button", canvas, false);
		// Level3, Level5 and Level8 have no map camera button.
		if (level != "Level3" && level != "Level5" && level != "Level8") Button("Map_Camera", canvas);
		Button("Fire_Hose_Button", canvas, false);
		gp.loading_screen = Loading(canvas);
		gp.objective_dailoug = Make("Objective", canvas, false);
		Make<Text>("Objective Text", Make("Panel", gp.objective_dailoug));
		Button("OK", gp.objective_dailoug);
		gp.pause_dailoug = Make("Pause Dialog", canvas, false);
		gp.level_fail = Make("Level Fail Dialog", canvas, false);
		gp.level_complete = Make("Level Complete Dialog", canvas, false);
		gp.secondary_canvas = Make("Secondary Canvas");
		gp.HB_down = new Sprite("handbrake_down");
		gp.HB_up = new Sprite("handbrake_up");
		gp.fire_hose_down = new Sprite("fire_hose_down");
		gp.fire_hose_up = new Sprite("fire_hose_up");

		Make<Vehicle_Controls>("MAIN");
		Make<AeroplaneController>("AircraftPropeller");
		GameObject truck = Make("FireTruck_parked");
		for (int i = 1; i <= 8; i++) Make("Fire Truck Part " + i, truck);
		// Index 7 is the eighth child, Fire Truck Part 8, since the loop adds parts 1 to 8 in
		// order; its collider starts disabled.
		truck.transform.GetChild(7).gameObject.AddComponent<BoxCollider>().enabled = false;
		MoveAround nozzle = Make<MoveAround>("Hose Nozzle");
		// While disabled, the nozzle's script still gets Awake when the scene is woken, but it
		// gets no Start or Update until it is enabled.
		nozzle.enabled = false;
		nozzle.fire_slider = Make<Slider>("Fire Slider", canvas, false).gameObject;
		// The hose is an inactive child of the nozzle, so after it is activated it shows only
		// while the nozzle object is active.
		gp.fire_hose = Make("Fire Hose", nozzle.gameObject, false);

		GameObject bus = Make<Rigidbody>("My_Passanger_Bus").gameObject;
		bus.tag = "bus";
		Make<Animator>("Bus Doors", Make("veBus_SP", bus));
		GameObject busTrigger = Make<Getting_In_Bus_Trigger>("Getting in The Bus Tigger").gameObject;
		busTrigger.AddComponent<BoxCollider>();
		busTrigger.transform.position = new Vector3(0, 0, 10);
		gp.passenger_parent = Make("Passengers");
		// Only the parent gets the Passenger tag; the two passengers under it keep the default
		// Untagged.
		gp.passenger_parent.tag = "Passenger";
		for (int i = 1; i <= 2; i++) {
			Now_Transport_Bus passenger = Make<Now_Transport_Bus>("Passenger " + i, gp.passenger_parent);
			// Each passenger script starts disabled, so it gets Awake but neither Start nor Update
			// until enabled, and its seated copy waits inactive inside the bus.
			passenger.enabled = false;
			passenger.speed = 2;
			passenger.in_bus_person = Make("Seated Passenger " + i, bus, false);
			passenger.gameObject.AddComponent<Animator>();
			// i * 4 - 6 puts passenger 1 at x -2 and passenger 2 at x 2, both at z 10, either side
			// of the bus trigger at (0, 0, 10).
			passenger.transform.position = new Vector3(i * 4 - 6, 0, 10);
		}

		Stop_Tanker_Fill_The_Plane tanker = Make<Stop_Tanker_Fill_The_Plane>("Fuel_Tanker_Parking");
		tanker.gameObject.AddComponent<BoxCollider>();
		tanker.bus_parking_radial_image = Make<Image>("Tanker Ring", canvas, false).gameObject;
		// The ring starts hidden with fill 0, so once shown it reads fill 0.00 until a script
		// changes it.
		tanker.bus_parking_radial_image.GetComponent<Image>().fillAmount = 0;
		// The tanker holds the same object as the gameplay script's pause button, so a change made
		// through either is seen by both.
		tanker.pause_button = gp.gp_2;
		tanker.fueler_original = Make("Fueler", tanker.gameObject);
		// The fillers are inactive root objects outside the tanker; since Find skips inactive
		// objects, scripts reach them through this array.
		tanker.all_fillers = new[] { Make("Filler 1", null, false), Make("Filler 2", null, false) };
	}
}
