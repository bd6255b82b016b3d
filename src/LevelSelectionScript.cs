/*
 * Runs the level selection screen. On load it may play a short loading animation, enables the
 * buttons for levels up to the stored unlock count, and hides the unlock-all offer once that count
 * passes 9. A level button shows that level's info sprite, and the info button then loads the
 * scene matching that sprite. Escape and the back button return to the main menu, and a completed
 * purchase stores max_levels as the unlock count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour, GSSAndroidInApp.IinAppPurchaseEvents {

	/// <summary>
	/// Ordered level buttons, where level[a] is level a+1; Start indexes entries up to the stored
	/// unlock count.
	/// </summary>
	public GameObject[] level;
	public GameObject loadingScreenObject;
	public GameObject unlockAllButton;
	public GameObject level_info_game_object;

	int playerPrefUnlockValue;
	Color aplhaValue;
	Image img;

	public int random_loading_number;
	public int length_loading_game_object;

	public int max_levels;

	public Sprite[] level_info;


	void Awake() {
		// Random.Range(0,2) is 0 or 1, so the animation below plays once or not at all. With 0,
		// the panel is shown and hidden in the same frame.
		random_loading_number = Random.Range(0,2);
		length_loading_game_object = loadingScreenObject.transform.childCount;

		if(PlayerPrefs.GetInt("unlockLevel", 1) > 9)
		{
			unlockAllButton.SetActive(false);
		}

	
		StartCoroutine(loadScreenDisplay());
	}
	
	/// <summary>
	/// Each pass turns the children on one by one, 0.2 seconds apart, then clears them all at once.
	/// </summary>
	IEnumerator loadScreenDisplay()
	{
		
		loadingScreenObject.SetActive(true);
		
		for(int a=0;a < random_loading_number;a++)
		{
			
			for(int b=0; b< length_loading_game_object;b++)
			{
				loadingScreenObject.transform.GetChild(b).gameObject.SetActive(true);
				yield return new WaitForSeconds(0.2f);
			}
			for(int b=0; b < length_loading_game_object;b++)
			{
				loadingScreenObject.transform.GetChild(b).gameObject.SetActive(false);
				
			}
			
		}
		loadingScreenObject.SetActive(false);
		
	}

	// Use this for initialization
	void Start () { 

		// Main_Menu_Script's Start reads this flag, shows one interstitial and resets the flag to
		// 0.
		PlayerPrefs.SetInt("ChartBoastPart",1);
		
		// An unset value defaults to 1, which keeps level 1 open. A stored 3 enables level[0] to
		// level[2], setting alpha to 1 while keeping each colour.
		playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel",1);
		for(int a = 0; a < playerPrefUnlockValue; a++)
		{
			level[a].GetComponent<Image>().color = new Color(level[a].GetComponent<Image>().color.r,level[a].GetComponent<Image>().color.g,level[a].GetComponent<Image>().color.b, 1.0f);
			level[a].GetComponent<Button>().interactable = true;
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			backButton();
		}
	}

	public void level_info_button_clicked()
	{
		// MM is the object Main_Menu_Script keeps across loads; it is destroyed before a level
		// starts.
		Destroy(GameObject.Find("MM"));
	loadingScreenObject.SetActive(true);
	// The shown sprite, compared by reference, picks the scene: level_info[0] loads Level1, and so
	// on up to level_info[7] and Level8.
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[0]) 
		{
			Application.LoadLevel("Level1");

		}
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[1]) 
		{
			Application.LoadLevel("Level2");
		}
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[2]) 
		{
			Application.LoadLevel("Level3");
		}
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[3]) 
		{
			Application.LoadLevel("Level4");
		}
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[4]) 
		{
			Application.LoadLevel("Level5");
		}
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[5]) 
		{
			Application.LoadLevel("Level6");
		}
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[6]) 
		{
			Application.LoadLevel("Level7");
		}
	if(level_info_game_object.GetComponent<Image>().sprite == level_info[7]) 
		{
			Application.LoadLevel("Level8");
		}
	}

	public void level1Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 1 clicked");


		// Selecting only swaps the info sprite; the level itself loads from
		// level_info_button_clicked.
		level_info_game_object.GetComponent<Image>().sprite = level_info[0];
			
		
	}
	
	public void level2Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 2 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[1];

	}
	
	public void level3Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 3 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[2];

	}
	
	public void level4Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 4 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[3];

	}
	
	public void level5Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 5 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[4];

	}
	
	public void level6Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 6 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[5];

	}
	
	public void level7Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 7 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[6];

	}
	
	public void level8Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 8 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[7];

	}

	public void level9Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 9 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[8];
		
	}

	public void level10Button()
	{
		GssAdSdk.TenlogixAds.logScreen("Level 10 clicked");
		level_info_game_object.GetComponent<Image>().sprite = level_info[9];
		
		
	}

	public void backButton()
	{
		// The main menu makes a new MM, so the kept one goes.
		Destroy(GameObject.Find("MM"));
		Application.LoadLevel("MainMenu");
	}
	public void PurchaseSuccessful(string Id)
	{
		GssAdSdk.TenlogixAds.logScreen("In App For Unlock All Levels PurchaseSuccessful");
		// Storing max_levels makes Start enable that many buttons on the next visit.
		PlayerPrefs.SetInt("unlockLevel", max_levels);
		unlockAllButton.SetActive(false);
	}

	public void unlockAllButtonPressed(){
		GssAdSdk.TenlogixAds.logScreen("unlock all levels button pressed");
		// The purchase result returns through PurchaseSuccessful, the in-app purchase callback
		// this class implements.
		handlerIAPItem("airplane.crash.unlock.all");
	}

	public void handlerIAPItem(string id){
		
		GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem(id, this);
		
	}

}
