/*
 * Drives the main menu and level selection scenes by sending messages to the "Main Menu" and
 * "Level Selection" objects. Outcomes are checked through the engine log, active objects, button
 * state and the loaded scene name. The tests cover the loading screen, store, share and exit-ad
 * buttons, and the rate dialog's start counter. They also cover interstitial alternation on
 * returns from a level, unlock visuals and info-button loading. Purchases log as not paid, so the
 * buttons they would hide stay visible.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void MainMenuPlaysLoadingThenServesItsButtons () {
		Engine.LoadLevel("MainMenu");
		Engine.Frame(0.02f);
		Assert.NotNull(Find("Loading"));
		Engine.Run(1.2f);
		Assert.Null(Find("Loading"));
		// All four buttons and the Escape press are fired before any assertion; the log checks
		// that follow only read what they left.
		Click("Main Menu", "rateUSButton");
		Click("Main Menu", "moreAppsButton");
		Click("Main Menu", "RemoveAdsButtonPressed");
		Click("Main Menu", "inviteFreinds");
		Input.pressed.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.True(Logged("Open URL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.Contains(Engine.log, l => l.StartsWith("Open URL https://play.google.com/store/apps/developer"));
		Assert.True(Logged("Store: PurchaseItem(airplane.crash.remove.all.ads) not paid"));
		Assert.NotNull(Find("Remove Ads"));
		Assert.Contains(Engine.log, l => l.StartsWith("Ads: sendAppInvite(Invitation to Play"));
		Assert.True(Logged("Ads: getExitAd(MainMenu)"));
		Click("Main Menu", "playButton");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// MM is expected to carry over into LevelSelection; it is gone once a level loads.
		Assert.NotNull(Find("MM"));
	}

	[Fact]
	public void RateDialogShowsOnEveryThirdStartUntilRated () {
		// The rate dialog shows only on the third start. Setting AlreadyRated before the fourth
		// keeps it away at start 6, where the every-third rule would otherwise show it.
		for (int start = 1; start <= 6; start++) {
			if (start == 4) PlayerPrefs.SetInt("AlreadyRated", 1);
			Engine.LoadLevel("MainMenu");
			Engine.Run(0.1f);
			Assert.Equal(start == 3, Find("Rate Dialog") != null);
			Assert.Equal(start != 3, Find("Play") != null);
		}
	}

	[Fact]
	public void FeedbackAndNotNowCloseTheRateDialogAndRestoreTheButtons () {
		foreach (string answer in new[] { "FeedBackButtonClicked", "NotNowButtonClicked" }) {
			// Presetting ShowRateDialog to 3 makes this load behave as a third start, so the
			// dialog is up to be answered.
			PlayerPrefs.SetInt("ShowRateDialog", 3);
			Engine.LoadLevel("MainMenu");
			Engine.Run(0.1f);
			Click("Main Menu", answer);
			Assert.Null(Find("Rate Dialog"));
			foreach (string button in new[] { "Play", "Rate Us", "More Apps", "Remove Ads", "Logo", "Invite Friends" })
				Assert.NotNull(Find(button));
		}
		// The feedback answer is expected to pass the game name, package, version and a contact
		// address to the email helper.
		Assert.True(Logged("Java com.oas.emailcompose.EmailActivity.sendEmail(Airport Rescue, " + AdNetworkID_Android.PACKAGE_NAME + ", 1.0, help@studio.example)"));
	}

	[Fact]
	public void InterstitialAlternatesAfterEachReturnFromALevel () {
		// Three returns from Level1 and then one reload straight from MainMenu produce only three
		// requests, alternating two tags, so the reload without a level visit requests none.
		for (int visit = 0; visit < 3; visit++) {
			Engine.LoadLevel("Level1");
			Engine.LoadLevel("MainMenu");
			Engine.Frame(0.02f);
		}
		Engine.LoadLevel("MainMenu");
		Engine.Frame(0.02f);
		Assert.Equal(new[] { "MainMenu", "MainMenu1", "MainMenu" }, Engine.log.FindAll(l => l.StartsWith("Ads: getInterestitial")).ConvertAll(l => l.Substring(22).TrimEnd(')')));
	}

	[Fact]
	public void LevelSelectionLightsUnlockedLevelsAndLoadsTheChosenOne () {
		// unlockLevel 3 enables buttons 1 to 3 at full alpha and dims the rest to 0.5.
		PlayerPrefs.SetInt("unlockLevel", 3);
		Engine.LoadLevel("MainMenu");
		Engine.Frame(0.02f);
		Click("Main Menu", "playButton");
		Engine.Frame(0.02f);
		for (int i = 1; i <= 10; i++) {
			GameObject level = Find("Level " + i);
			Assert.Equal(i <= 3, level.GetComponent<Button>().interactable);
			Assert.Equal(i <= 3 ? 1f : 0.5f, level.GetComponent<Image>().color.a);
		}
		Click("Level Selection", "unlockAllButtonPressed");
		Assert.True(Logged("Store: PurchaseItem(airplane.crash.unlock.all) not paid"));
		Assert.NotNull(Find("Unlock All"));
		// A level button only selects a level and swaps the info sprite; the info button is what
		// loads it.
		Click("Level Selection", "level3Button");
		Assert.Equal("info_3", Find("Level Info").GetComponent<Image>().sprite.name);
		Click("Level Selection", "level_info_button_clicked");
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.Null(Find("MM"));
	}

	[Fact]
	public void InfoButtonLoadsEachOfTheEightLevelsAndNothingBeyond () {
		// Buttons 1 to 8 load their level; button 9 leaves the scene on LevelSelection.
		for (int i = 1; i <= 9; i++) {
			Engine.LoadLevel("LevelSelection");
			Click("Level Selection", "level" + i + "Button");
			Click("Level Selection", "level_info_button_clicked");
			Assert.Equal(i <= 8 ? "Level" + i : "LevelSelection", Application.loadedLevelName);
		}
	}

	[Fact]
	public void BackLeavesLevelSelectionAndUnlockAllHidesPastNine () {
		// At unlockLevel 10 Unlock All is hidden, and returning by Escape must leave exactly one
		// MM root, so the carried object is not duplicated.
		PlayerPrefs.SetInt("unlockLevel", 10);
		Engine.LoadLevel("MainMenu");
		Engine.Frame(0.02f);
		Click("Main Menu", "playButton");
		Assert.Null(Find("Unlock All"));
		Input.pressed.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Single(Engine.Roots, g => g.name == "MM");
	}
}
