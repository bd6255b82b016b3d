/*
 * Runs a level's user interface and flow, from scene load to the end of the level. Awake starts
 * the loading-screen coroutine, which hides the driving buttons and reveals loading images one at
 * a time, then opens a per-level objective dialog; its OK handler schedules the buttons' return.
 * Many branches depend on Application.loadedLevelName, and Level2 also reads the PlayerPrefs
 * string check_point_level2 to resume from a checkpoint. Pause, fail and complete all freeze play
 * through a near-zero Time.timeScale, and fail and complete share level_complete_or_fail_event so
 * only the first of them runs. The hand brake, fire hose and bus doors each alternate on a press
 * counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;
public class GamePlay_Script : MonoBehaviour {

	/// <summary>
	/// Dialog whose first child's first child holds the Text; objective_text and newDailoug_appear
	/// both write through that path.
	/// </summary>
	public  GameObject objective_dailoug;
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;
	public GameObject gp_4;
	public GameObject gp_map_camera;
	public GameObject main_camera;
	public GameObject second_camera;
	public GameObject third_camera;
	public GameObject main_camera_change;
	public GameObject second_camera_change;
	public GameObject third_camera_change;
	public GameObject loading_screen;
	public GameObject pause_dailoug;
	public GameObject level_fail;
	public GameObject level_complete;
	/// <summary>
	/// Set by whichever of level_fail_dailoug or level_complete_dailoug runs first; once it is
	/// true, both ignore later calls and Update stops opening the pause dialog.
	/// </summary>
	public bool level_complete_or_fail_event=false;
	GameObject GP_sound;
	/// <summary>
	/// Guards showAds so at most one interstitial is requested per scene instance; nothing in this
	/// class clears it.
	/// </summary>
	public bool displayAdsOnce=false;
	GameObject passengers_parent;
	public GameObject door_opening_camera;
	public GameObject passenger_look_at_camera_1;
	public GameObject passenger_look_at_camera_2;
	public GameObject passenger_parent;
	public bool bus_reached_open=false;
	public GameObject secondary_canvas;
	/// <summary>
	/// Press counter for open_and_close_bus_doors: 1 after the opening press, and the closing press
	/// returns it to 0.
	/// </summary>
	int bus_door_open_close_counter;
	public GameObject Throttle;
	public int random_loading_number;
	public int length_loading_game_object;
	public GameObject fire_hose;
	int child_count;
	int breakCounter=0;
	int fire_hose_counter =0;
	public Sprite HB_down;
	public Sprite HB_up;
	public Sprite fire_hose_up;
	public Sprite fire_hose_down;
	/// <summary>
	/// Every AudioListener present when Awake ran; pause and resume toggle only these, so listeners
	/// created later are left unmuted.
	/// </summary>
	AudioListener [] audio;
	
	void Awake()
	{
		PlayerPrefs.SetInt("ChartBoastPart", 1);

		// Level3, Level5 and Level8 skip the Map_Camera lookup and the far-plane change, and the
		// hide and show methods skip the map camera for the same three levels. In any other level
		// a missing Map_Camera makes this line throw, because .gameObject is read from Find's null
		// result.
		if(Application.loadedLevelName != "Level3" &&  Application.loadedLevelName != "Level5" && Application.loadedLevelName != "Level8"){
			gp_map_camera = GameObject.Find("Map_Camera").gameObject;
		}
			
		audio =FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

		if(Application.loadedLevelName != "Level3" && Application.loadedLevelName != "Level5"  && Application.loadedLevelName != "Level8"){
			lessen_far_cameras();
		}
		GssAdSdk.TenlogixAds.logScreen("User started playing : "+Application.loadedLevelName);
		GssAdSdk.TenlogixAds.destroyBanners();
		// Integer Random.Range excludes its upper bound, so this is 1 or 2.
		random_loading_number =Random.Range(1,3);
		// Number of loading images that loadingScreen reveals one by one.
		length_loading_game_object=loading_screen.transform.childCount;
		// Restores normal speed, because a near-zero time scale left by pause, fail or complete
		// would otherwise carry over from the previous scene.
		Time.timeScale=1;
		GP_sound=GameObject.Find("GP").gameObject;

		if(Application.loadedLevelName=="Level1")
		{
			bus_door_open_close_counter=0;
		}
		// Starts the sequence loading screen → objective dialog; the gameplay buttons stay hidden
		// until Ok_dailoug_pressed schedules their return.
		StartCoroutine(loadingScreen());
	}

	void Start(){
		GssAdSdk.TenlogixAds.destroyBanners();
		// Repeats the banner removal six times, 0.5 s apart, across the first 2.5 s of play.
		StartCoroutine(destory_all_type_of_banners());
	}

	public void lessen_far_cameras(){
		// All three follow cameras get a 500-unit far plane; change_all_cameras calls this again
		// after swapping in the alternate set.
		main_camera.GetComponent<Camera>().farClipPlane=500;
		second_camera.GetComponent<Camera>().farClipPlane=500;
		third_camera.GetComponent<Camera>().farClipPlane=500;
	}

	IEnumerator destory_all_type_of_banners(){
		GssAdSdk.TenlogixAds.destroyBanners();
		yield return new WaitForSeconds(0.5f);
		GssAdSdk.TenlogixAds.destroyBanners();
		yield return new WaitForSeconds(0.5f);
		GssAdSdk.TenlogixAds.destroyBanners();
		yield return new WaitForSeconds(0.5f);
		GssAdSdk.TenlogixAds.destroyBanners();
		yield return new WaitForSeconds(0.5f);
		GssAdSdk.TenlogixAds.destroyBanners();
		yield return new WaitForSeconds(0.5f);
		GssAdSdk.TenlogixAds.destroyBanners();
	}

	public bool test_fail;

	public bool test_complete;
	
	/// <summary>
	/// Escape is the Android back button, so it opens the pause dialog unless the level has ended.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && level_complete_or_fail_event==false)
		{
			pause_game_play();
		}
		
		// Inspector toggles for testing: each is cleared before its dialog is called, so ticking
		// one fires the dialog once.
		if(test_fail)
			{
				test_fail=false;
				level_fail_dailoug();
			}
			if(test_complete)
			{
				test_complete=false;
				level_complete_dailoug();
			}
	}
	public void hide_all_game_play_buttons()
	{
		// gp_4 is hidden here only in Level6, and show_all_game_play_buttons never re-shows it;
		// bus_door_button_on is the only method that does.
		gp_1.SetActive(false);
		gp_2.SetActive(false);
		gp_3.SetActive(false);
		if(Application.loadedLevelName != "Level3" && Application.loadedLevelName!="Level5" && Application.loadedLevelName!="Level8"){
			gp_map_camera.SetActive(false);
		}
		if(Application.loadedLevelName=="Level6")
		{
			gp_4.SetActive(false);
		}
		

	}
	
	
	public void show_all_game_play_buttons()
	{
		gp_1.SetActive(true);
		gp_2.SetActive(true);
		gp_3.SetActive(true);
		if(Application.loadedLevelName != "Level3" && Application.loadedLevelName!="Level5" && Application.loadedLevelName!="Level8"){
			gp_map_camera.SetActive(true);
		}
	}
	
	IEnumerator loadingScreen()
	{
		hide_all_game_play_buttons();
		loading_screen.SetActive(true);
		// Runs once. With n children the reveal takes n × 0.2 s (5 images take 1 s), after which
		// all of them are hidden again before the objective dialog opens.
		for(int i=0;i<1;i++)
		{
			for(int j=0;j<length_loading_game_object;j++)
			{
				loading_screen.transform.GetChild(j).gameObject.SetActive(true);
				yield return new WaitForSeconds(0.2f);
			}
			for(int k=0;k<length_loading_game_object;k++)
			{
				loading_screen.transform.GetChild(k).gameObject.SetActive(false);
			}
		}
		loading_screen.SetActive(false);
		display_objective_dailoug();
	}
	
	
	void display_objective_dailoug()
	{
		objective_dailoug.SetActive(true);
		objective_text();
	}
	
	void objective_text()
	{
		if(Application.loadedLevelName=="Level1")
		{
			// A scene name with no matching branch keeps whatever text the dialog already holds.
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Time to take the passengers to the plane.";
		}
		if(Application.loadedLevelName=="Level2")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Lets Fuel the plane and try not to get blown up in the process.";
		}
		if(Application.loadedLevelName=="Level3")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Time to get this thing in the AIR!!!";
		}
		if(Application.loadedLevelName=="Level4")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Time to attach the big bird to the push back!.";
		}
		if(Application.loadedLevelName=="Level5")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Oh no! The plane's tail has malfunctioned! Land it now!";
		}
		if(Application.loadedLevelName=="Level6")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Damn! The Plane has caught fire! We must extinguish it!";
		}
		if(Application.loadedLevelName=="Level7")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="One of the passengers is injured! Let's get him to the nearest hospital!";
		}
		if(Application.loadedLevelName=="Level8")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Weather is quite bad but the passengers are getting restless take them to their destination";
		}
	}
	
	public void Ok_dailoug_pressed()
	{
		objective_dailoug.SetActive(false);
		// Level5 starts with engine power 10 and the throttle scrollbar at 1, and begins the timed
		// voice-over sequence. The plane must be an object named AircraftPropeller carrying an
		// AeroplaneController.
		if(Application.loadedLevelName=="Level5")
		{
			GameObject.Find("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().EnginePower=10;
			Throttle.GetComponent<InputAxisScrollbar>().value=1.0f;
			StartCoroutine(voice_overs_crashing());
		}
		// Sets the delay before the driving buttons return. Most levels wait 2 s. Level5, the only
		// name left for the else-if, waits 0.1 s, and Level3 and Level6 wait 8 s. Level6 also
		// starts a second 10 s timer below.
		if(Application.loadedLevelName!="Level5" && Application.loadedLevelName!="Level6" && Application.loadedLevelName!="Level3")
		{
			StartCoroutine(disable_game_play_buttons_on_start(2.0f));
		}
		else if (Application.loadedLevelName!="Level3" && Application.loadedLevelName!="Level6")
		{
			StartCoroutine(disable_game_play_buttons_on_start(0.1f));
		}else{
			StartCoroutine(disable_game_play_buttons_on_start(8f));
		}
		
		if(Application.loadedLevelName=="Level6")
		{
			StartCoroutine(disable_game_play_buttons_on_start(10.0f));
		}
		// Checkpoint resume for Level2: the tanker script's level_was_failed runs and only gp_1
		// stays visible. disable_game_play_buttons_on_start then shows nothing more, because both
		// of its checks fail in this case.
		if(Application.loadedLevelName=="Level2"&& PlayerPrefs.GetString("check_point_level2")=="true")
		{
			GameObject.Find("Fuel_Tanker_Parking").GetComponent<Stop_Tanker_Fill_The_Plane>().level_was_failed();
			hide_all_game_play_buttons();
			gp_1.SetActive(true);
		}
		if(Application.loadedLevelName=="Level3")
		{
			GameObject.Find("cpt_speaking").GetComponent<AudioSource>().Play();
		}
		if(Application.loadedLevelName=="Level6")
		{
			GameObject.Find("Animated_Camera").GetComponent<Animator>().enabled=true;
			GameObject.Find("everybodymove").GetComponent<AudioSource>().Play();
		}
	}
	
	IEnumerator voice_overs_crashing()
	{
		// The lines play 2, 8, 11 and 12 s after the coroutine starts, each found by object name.
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("vibrations").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(6.0f);	
		GameObject.Find("decent").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3.0f);
		GameObject.Find("problem_with_plane").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("crowd_concern").GetComponent<AudioSource>().Play();
	}
	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
		yield return new WaitForSeconds(disable_time);
		// Level2 skips the first check, and the second shows the buttons only when no checkpoint
		// is stored. Every other level gets the buttons from the first check, whatever the key
		// holds.
		if(Application.loadedLevelName!="Level2")
		{
		show_all_game_play_buttons();
		}
		if(PlayerPrefs.GetString("check_point_level2")!="true")
		{
			show_all_game_play_buttons();
		}
	}
	
	public void turn_off_all_cameras()
	{
		main_camera.SetActive(false);
		second_camera.SetActive(false);
		third_camera.SetActive(false);
	}
	
	public void turn_on_cameras()
	{
		// Default view: main camera on, the other two off.
		main_camera.SetActive(true);
		second_camera.SetActive(false);
		third_camera.SetActive(false);
	}

	public void bus_door_button_on(){
		gp_4.SetActive(true);
	}
	

	
	/// <summary>
	/// Shows any message in the objective dialog, written to the same Text child that
	/// objective_text uses.
	/// </summary>
	public void newDailoug_appear(string message){
		objective_dailoug.SetActive(true);
		objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text=message;
	}
		
	public void handBrake()
	{
		// Counter 1 shows the down sprite and sends HandBrakeDown to MAIN. Counter 2 shows the up
		// sprite, sends HandBrakeUp and resets to 0, so presses alternate down, up, down.
		breakCounter++;
		if (breakCounter==1)
		{
			GameObject.Find("HB").GetComponent<Image>().sprite=HB_down;
			GameObject.Find("MAIN").SendMessage("HandBrakeDown");
		}
		else if (breakCounter==2)
		{
			GameObject.Find("HB").GetComponent<Image>().sprite=HB_up;
			GameObject.Find("MAIN").SendMessage("HandBrakeUp");
			breakCounter=0;	
		}
	}


	/// <summary>
	/// Same two-state counter: odd presses spray and enable the hose trigger collider; even presses
	/// stop it. The button sprite shows down while spraying and up when stopped.
	/// </summary>
	public void fire_hose_on()
	{
		fire_hose_counter++;
		if (fire_hose_counter==1)
		{
			fire_hose.SetActive(true);
			fire_hose.transform.parent.gameObject.GetComponent<MoveAround>().enabled=true;
			GameObject.Find("Fire_Hose_Button").GetComponent<Image>().sprite=fire_hose_down;
			// The collider is found by child index 7 of FireTruck_parked, so reordering that
			// object's children changes which collider is toggled.
			GameObject.Find("FireTruck_parked").transform.GetChild(7).GetComponent<BoxCollider>().enabled=true;

		}
		else if (fire_hose_counter==2)
		{
			fire_hose.SetActive(false);
			fire_hose.transform.parent.gameObject.GetComponent<MoveAround>().enabled=false;
			GameObject.Find("Fire_Hose_Button").GetComponent<Image>().sprite=fire_hose_up;
			GameObject.Find("FireTruck_parked").transform.GetChild(7).GetComponent<BoxCollider>().enabled=false;
			fire_hose_counter=0;	
		}
	}

		// Bus implementations ahead
	public void open_and_close_bus_doors()
	{
		bus_door_open_close_counter++;
		// First press: holds the hand brake, shows the door camera for 2 s, starts the opening
		// animation and lets every passenger under passenger_parent move toward the bus.
		if(bus_door_open_close_counter==1)
		{
			GameObject.Find("MAIN").SendMessage("HandBrakeDown");
			GameObject.Find("bus_door").GetComponent<AudioSource>().Play();
			gp_4.SetActive(false);
			turn_off_all_cameras();
			door_opening_camera.SetActive(true);
			StartCoroutine(turning_off_door_opening_camera());
			GameObject.Find("veBus_SP").transform.GetChild(0).GetComponent<Animator>().SetBool("button_pressed_for_openning",true);
			// Each passenger child needs both Now_Transport_Bus and an Animator, or GetComponent
			// returns null and this loop throws.
			for(int x=0;x<passenger_parent.transform.childCount;x++)
			{
				passenger_parent.transform.GetChild(x).GetComponent<Now_Transport_Bus>().enabled=true;
				passenger_parent.transform.GetChild(x).GetComponent<Animator>().SetBool("door_now_open",true);
			}
			hide_all_game_play_buttons();
		}
		// Second press: releases the brake, plays the closing animation, returns to the main
		// camera, unfreezes the bus physics and brings the buttons back after 1 s. Because the
		// counter returns to 0, a third press opens the doors again.
		if(bus_door_open_close_counter==2)
		{
			GameObject.Find("MAIN").SendMessage("HandBrakeUp");
			door_opening_camera.SetActive(true);
			GameObject.Find("bus_door").GetComponent<AudioSource>().Play();
			StartCoroutine(turning_off_door_opening_camera());
			GameObject.Find("veBus_SP").transform.GetChild(0).GetComponent<Animator>().SetBool("button_pressed_for_closing",true);
			bus_door_open_close_counter=0;
			passenger_look_at_camera_2.SetActive(false);
			turn_on_cameras();
			gp_4.SetActive(false);
			StartCoroutine(disable_game_play_buttons_on_start(1f));
			GameObject.Find("My_Passanger_Bus").rigidbody.isKinematic=false;
			// Clears both animator bools 5 s later, so the next open or close can set them again.
			StartCoroutine(off_all());
		}
	}
	
	IEnumerator off_all()
	{
		yield return new WaitForSeconds(5.0f);
		GameObject.Find("veBus_SP").transform.GetChild(0).GetComponent<Animator>().SetBool("button_pressed_for_closing",false);
		GameObject.Find("veBus_SP").transform.GetChild(0).GetComponent<Animator>().SetBool("button_pressed_for_openning",false);
	}

	IEnumerator persons_getting_on_cameras_view(){
		// The first passenger camera stays on for 5 s, then hands over to the second, which stays
		// on until the doors close or turn_off_secondary_cameras runs.
		passenger_look_at_camera_1.SetActive(true);
		yield return new WaitForSeconds(5.0f);
		passenger_look_at_camera_1.SetActive(false);
		passenger_look_at_camera_2.SetActive(true);
	}
	
	IEnumerator turning_off_door_opening_camera()
	{
		// The counter is read after the wait, so after a closing press (counter already 0) the
		// passenger cameras are not shown.
		yield return new WaitForSeconds(2.0f);
		door_opening_camera.SetActive(false);
		if(bus_door_open_close_counter==1){
		passenger_look_at_camera_1.SetActive(true);
		StartCoroutine(persons_getting_on_cameras_view());
		}
	}
	public void turn_off_secondary_cameras(){
		passenger_look_at_camera_1.SetActive(false);
		passenger_look_at_camera_2.SetActive(false);
		door_opening_camera.SetActive(false);
		main_camera.SetActive(true);
	}
	public void change_all_cameras()
	{
		// Only the references change. The previous cameras keep their active state and are no
		// longer touched by the camera methods.
		main_camera=main_camera_change;
		second_camera=second_camera_change;
		third_camera=third_camera_change;
		lessen_far_cameras();
	}
	public void change_camera_prespective()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		// Cycles main → second → third → main, choosing by which camera is active, checked in that
		// order; if none is active, nothing changes.
		if(main_camera.activeSelf==true)
		{
			main_camera.SetActive(false);
			second_camera.SetActive(true);
			third_camera.SetActive(false);
		}else if(second_camera.activeSelf==true)
		{
			main_camera.SetActive(false);
			second_camera.SetActive(false);
			third_camera.SetActive(true);
		}else if(third_camera.activeSelf==true)
		{
			main_camera.SetActive(true);
			second_camera.SetActive(false);
			third_camera.SetActive(false);
		}
	}
	
	public void pause_game_play()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		// Disables every listener gathered in Awake and deactivates GP_sound; resume_game_play
		// reverses both.
		foreach(AudioListener a in audio){
						a.enabled=false;
					}
		GP_sound.SetActive(false);
		// Gameplay buttons are hidden in every case except Level2 with a checkpoint, where the
		// secondary canvas is hidden instead; resume_game_play mirrors this.
		if(Application.loadedLevelName!="Level2")
		{
			hide_all_game_play_buttons();
		}
		if(Application.loadedLevelName=="Level2" && PlayerPrefs.GetString("check_point_level2")!="true"){
			hide_all_game_play_buttons();
		}
		if(Application.loadedLevelName=="Level2" && PlayerPrefs.GetString("check_point_level2")=="true"){
			secondary_canvas.SetActive(false);
		}
		// WaitForSeconds runs on scaled time, so at this scale running coroutines are in effect
		// frozen until resume sets the scale back to 1.
		Time.timeScale=0.0000001f;
		pause_dailoug.SetActive(true);
	}
	
	public void resume_game_play()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		foreach(AudioListener a in audio){
						a.enabled=true;
					}
		GP_sound.SetActive(true);
		if(Application.loadedLevelName!="Level2")
		{
			show_all_game_play_buttons();
		}
		if(Application.loadedLevelName=="Level2" && PlayerPrefs.GetString("check_point_level2")!="true"){
			show_all_game_play_buttons();
		}
		if(Application.loadedLevelName=="Level2" && PlayerPrefs.GetString("check_point_level2")=="true"){
			secondary_canvas.SetActive(true);
		}
		Time.timeScale=1;
		pause_dailoug.SetActive(false);
	}
	
	public void restart_game_play()
	{
		GssAdSdk.TenlogixAds.logScreen("User restarted : "+Application.loadedLevelName);
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		// Reloads the same scene. For Level2 the checkpoint key is kept, so Ok_dailoug_pressed
		// takes the checkpoint path again.
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void home()
	{
		GssAdSdk.TenlogixAds.logScreen("User went on home screen");
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		if(Application.loadedLevelName=="Level2")
		{
			// Leaving Level2 through home discards the checkpoint, so the next visit does not take
			// the checkpoint path.
			PlayerPrefs.DeleteKey("check_point_level2");
		}
		Application.LoadLevel("MainMenu");
	}
	
	public void level_fail_dailoug()
	{
		// Only the first call of fail or complete runs; the other becomes a no-op for the rest of
		// the scene.
		if(level_complete_or_fail_event==false)
		{
			level_complete_or_fail_event=true;
			GssAdSdk.TenlogixAds.logScreen("User Failed : "+Application.loadedLevelName);
			GP_sound.SetActive(false);
			GameObject.Find("Level_fail").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Handheld.Vibrate();
			Time.timeScale=0.0000001f;
			level_fail.SetActive(true);
			showAds();
		}
	}
	
	public void level_complete_dailoug()
	{
		if(level_complete_or_fail_event==false)
		{
			level_complete_or_fail_event=true;
			if(Application.loadedLevelName=="Level2")
			{
				// Completing Level2 also drops its checkpoint.
				PlayerPrefs.DeleteKey("check_point_level2");
			}			
			GssAdSdk.TenlogixAds.logScreen("User Completed : "+Application.loadedLevelName);
			// Only Level1 reads a default of 1. Each later branch needs the stored value to equal
			// the level's predecessor step, so replaying an old level does not unlock again.
			if(Application.loadedLevelName=="Level1" && PlayerPrefs.GetInt("already_level_unlocked",1)==1)
			{
				PlayerPrefs.SetInt("unlockLevel",2);
				PlayerPrefs.SetInt("already_level_unlocked",2);
			}else
			if(Application.loadedLevelName=="Level2" && PlayerPrefs.GetInt("already_level_unlocked")==2)
			{
				PlayerPrefs.SetInt("unlockLevel",3);
				PlayerPrefs.SetInt("already_level_unlocked",3);
			}else
			if(Application.loadedLevelName=="Level3" && PlayerPrefs.GetInt("already_level_unlocked")==3)
			{
				PlayerPrefs.SetInt("unlockLevel",4);
				PlayerPrefs.SetInt("already_level_unlocked",4);
			
			}else
			if(Application.loadedLevelName=="Level4" && PlayerPrefs.GetInt("already_level_unlocked")==4)
			{
				PlayerPrefs.SetInt("unlockLevel",5);
				PlayerPrefs.SetInt("already_level_unlocked",5);
			}else
			if(Application.loadedLevelName=="Level5" && PlayerPrefs.GetInt("already_level_unlocked")==5)
			{
				PlayerPrefs.SetInt("unlockLevel",6);
				PlayerPrefs.SetInt("already_level_unlocked",6);
			}else
			if(Application.loadedLevelName=="Level6" && PlayerPrefs.GetInt("already_level_unlocked")==6)
			{
				PlayerPrefs.SetInt("unlockLevel",7);
				PlayerPrefs.SetInt("already_level_unlocked",7);
			}else
			if(Application.loadedLevelName=="Level7" && PlayerPrefs.GetInt("already_level_unlocked")==7)
			{
				PlayerPrefs.SetInt("unlockLevel",8);
				PlayerPrefs.SetInt("already_level_unlocked",8);
			}else
			if(Application.loadedLevelName =="Level8" && PlayerPrefs.GetInt("already_level_unlocked")==8)
			{
				PlayerPrefs.SetInt("unlockLevel",9);
				PlayerPrefs.SetInt("already_level_unlocked",9);
			}else
			if(Application.loadedLevelName =="Level10" && PlayerPrefs.GetInt("already_level_unlocked")==9)
			{
				PlayerPrefs.SetInt("unlockLevel",10);
				PlayerPrefs.SetInt("already_level_unlocked",10);
			}
			GP_sound.SetActive(false);
			Handheld.Vibrate();
			GameObject.Find("Level_complete").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Time.timeScale=0.0000001f;
			level_complete.SetActive(true);
			showAds();
		}
	}

	               
	public void next_button_pressed()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		// Level8 leads back to MainMenu; any other scene name loads nothing.
		if(Application.loadedLevelName=="Level1")
		{
			Application.LoadLevel("Level2");
		}if(Application.loadedLevelName=="Level2")
		{
			Application.LoadLevel("Level3");
		}if(Application.loadedLevelName=="Level3")
		{
			Application.LoadLevel("Level4");
		}if(Application.loadedLevelName=="Level4")
		{
			Application.LoadLevel("Level5");
		}if(Application.loadedLevelName=="Level5")
		{
			Application.LoadLevel("Level6");
		}if(Application.loadedLevelName=="Level6")
		{
			Application.LoadLevel("Level7");
		}if(Application.loadedLevelName=="Level7")
		{
			Application.LoadLevel("Level8");
		}if(Application.loadedLevelName=="Level8")
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	private void showAds(){
		// The placement rotates on the stored Ads counter taken mod 5, which starts at 0 when the
		// key is absent. For example, Ads = 7 gives 7 % 5 = 2, so the third placement tag is
		// requested and 8 is stored.
		if(!displayAdsOnce){
			displayAdsOnce=true;
			
			int ads =PlayerPrefs.GetInt("Ads");


			if(ads%5==0){
				GssAdSdk.TenlogixAds.getInterestitial("AppLovinTag");
				GssAdSdk.TenlogixAds.logScreen("Applovin Interstitial");
				Debug.Log("Applovin Interstitial");
				ads=ads+1;
				PlayerPrefs.SetInt("Ads",ads);
			}

			else if(ads%5==1){
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay");
				Debug.Log("Admob Interstitial");
				GssAdSdk.TenlogixAds.logScreen("Admob Interstitial");
				ads=ads+1;
				PlayerPrefs.SetInt("Ads",ads);
			}
			 
			else if(ads%5==2){
			GssAdSdk.TenlogixAds.getInterestitial("GamePlay1");
			GssAdSdk.TenlogixAds.logScreen("chartboost Interstitial");
			Debug.Log("chartboost Interstitial");
				ads=ads+1;
				PlayerPrefs.SetInt("Ads",ads);
			}

			else if(ads%5==3){
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay2");
				GssAdSdk.TenlogixAds.logScreen("Admob Interstitial");
				Debug.Log("Admob Interstitial");
				ads=ads+1;
				PlayerPrefs.SetInt("Ads",ads);
			}
			
				else if(ads%5==4){
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay3");
					GssAdSdk.TenlogixAds.logScreen("Heyzap Interstitial");
					Debug.Log("Heyzap Interstitial");
					ads=ads+1;
					PlayerPrefs.SetInt("Ads",ads);
				}
			
			
			

			
		}
	}
}
