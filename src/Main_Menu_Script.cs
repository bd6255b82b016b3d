/*
 * Runs the main menu. On load it plays a one-pass loading animation and keeps MM alive across
 * scene loads. If the level selection screen has set a flag, it requests one interstitial,
 * alternating between two placements. Every third start it opens the rate dialog unless the player
 * is marked as having rated, and it hides the other menu items while the dialog shows. Buttons
 * lead to the store page, a feedback mail, app invites, the remove-ads purchase and level
 * selection, and escape requests the exit ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Main_Menu_Script : MonoBehaviour, GSSAndroidInApp.IinAppPurchaseEvents {
	
	public GameObject RemoveAdsButton;
	
	public GameObject loadingScreenObject;
	public GameObject RateDialog;
	public GameObject PlayButton;
	public GameObject RateButton;
	public GameObject MoreButton;
	public GameObject logo;
	public GameObject app_invite;
	
	public int random_loading_number;
	public int length_loading_game_object;
	
	
	// Use this for initialization
	
	void Awake() {
		// Restores normal speed so that a time scale changed in a level does not carry into the
		// menu.
		Time.timeScale = 1.0f;
		// Random.Range(1,2) always returns 1, so the loading animation plays exactly once.
		random_loading_number = Random.Range(1,2);
		length_loading_game_object = loadingScreenObject.transform.childCount;

		StartCoroutine(loadScreenDisplay());
	}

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
	void Start () {
		GssAdSdk.TenlogixAds.logScreen("Main Menu");
		
		if(GssAdSdk.TenlogixAds.areAllAdsRemoved())
		{
			RemoveAdsButton.SetActive(false);
		}

		// Keeps MM across scene loads; the level selection screen destroys it before loading
		// another scene.
		DontDestroyOnLoad (GameObject.Find ("MM")); 
		// The level selection screen sets this to 1 and it is cleared below, so one interstitial
		// follows each visit there; an unset value reads as 0.
		if(PlayerPrefs.GetInt("ChartBoastPart") == 1)
		{
			GssAdSdk.TenlogixAds.logScreen("In Back to main menu ads");
			// MM_Ad_Call flips on each request, so the two placements alternate: unset or 0 picks
			// MainMenu, and 1 picks MainMenu1.
			if((PlayerPrefs.GetInt("MM_Ad_Call")) == 0)
			{
				GssAdSdk.TenlogixAds.getInterestitial("MainMenu");
				Debug.Log("MM AD HZ");
				PlayerPrefs.SetInt("MM_Ad_Call",1);
				
			}
			else
			{
				GssAdSdk.TenlogixAds.getInterestitial("MainMenu1");
				Debug.Log("MM AD Unity");
				PlayerPrefs.SetInt("MM_Ad_Call",0);
				
			}


			PlayerPrefs.SetInt("ChartBoastPart",0);
		}

		// Counts menu starts from 1 and tests the count before incrementing it. With AlreadyRated
		// at 0, the dialog therefore shows on the 3rd, 6th and 9th start, and so on.
		int showRateDialog = PlayerPrefs.GetInt("ShowRateDialog", 1);
		int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");
		if(alreadyRated == 0 && showRateDialog%3 == 0){
			GssAdSdk.TenlogixAds.logScreen("rate us dialoug displayed");
			ShowRateDialog();
		}
		showRateDialog++;
		PlayerPrefs.SetInt("ShowRateDialog", showRateDialog);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			GssAdSdk.TenlogixAds.getExitAd("MainMenu");
		}
	}
	
	public void FeedBackButtonClicked()
	{
		GssAdSdk.TenlogixAds.logScreen("User pressed feedback button generating feedback email");

		AndroidJavaClass cls_gen = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject FeedBack = cls_gen.CallStatic<AndroidJavaObject>("instance");
		FeedBack.Call("sendEmail",AdNetworkID_Android.EMAIL_SUBJECT,"com.example.airportflight.airplanerescue.plane",AdNetworkID_Android.EMAIL_VERSION,"help@studio.example");
		// Closing the dialog puts the hidden menu items back through ShowAll.
		HideRateDialog();

		
	}
	public void NotNowButtonClicked()
	{
		GssAdSdk.TenlogixAds.logScreen("User choose not give feedback");

		HideRateDialog();
	}
	void ShowRateDialog()
	{
		GssAdSdk.TenlogixAds.logScreen("Display rate dialoug");
		
		HideAll();
		RateDialog.SetActive(true);
	}

	void HideRateDialog()
	{
		ShowAll();
		RateDialog.SetActive(false);
		
	}
	void HideAll()
	{
		PlayButton.SetActive(false);
		RateButton.SetActive(false);
		MoreButton.SetActive(false);
		RemoveAdsButton.SetActive(false);
		logo.SetActive(false);
		app_invite.SetActive(false); 
	}
	void ShowAll()
	{
		app_invite.SetActive(true);
		PlayButton.SetActive(true);
		RateButton.SetActive(true);
		MoreButton.SetActive(true);
		logo.SetActive(true);
		// Re-checks ad removal so that the remove-ads button stays hidden after a purchase.
		if(!GssAdSdk.TenlogixAds.areAllAdsRemoved())
		{
			RemoveAdsButton.SetActive(true);
		} else {
			RemoveAdsButton.SetActive(false);
		}
	}
	public void rateUSButton(){
		GssAdSdk.TenlogixAds.logScreen("Rate us Cliked");
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		
		
	}
	public void moreAppsButton(){
		GssAdSdk.TenlogixAds.logScreen("more apps us Cliked");
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

		
	}

	public void PurchaseSuccessful(string Id){
		GssAdSdk.TenlogixAds.logScreen("In App For Remove Ads PurchaseSuccessful");
		// Hides the button now; the recorded ad removal keeps Start and ShowAll from showing it
		// later.
		RemoveAdsButton.SetActive(false);
		GssAdSdk.TenlogixAds.removeAllAds();
	}
	
	public void RemoveAdsButtonPressed(){
		GssAdSdk.TenlogixAds.logScreen("Remove ads button pressed");
		handlerIAPItem("airplane.crash.remove.all.ads");
	}
	
	public void handlerIAPItem(string id){
		
		GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem(id, this);
		
	}

	public void playButton()
	{
		Application.LoadLevel("LevelSelection");
	}

	public void inviteFreinds(){
		GssAdSdk.TenlogixAds.logScreen("Inviting friends");
		GssAdSdk.TenlogixAds.sendAppInvite("Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT, "I am playing this amazing game made by Example Studio. Come and join me");
	}

	void OnApplicationQuit()
	{
		GssAdSdk.TenlogixAds.onApplicationQuit();
	}
	
	
	void onApplicationPause(bool isPaused)
	{
		GssAdSdk.TenlogixAds.onApplicationPause(isPaused);
	}
	
	void onApplicationResume(bool isPaused)
	{
		if(isPaused)
		{
			GssAdSdk.TenlogixAds.onApplicationResume();
		}
		
	}
	
}
