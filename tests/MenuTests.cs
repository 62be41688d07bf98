/*
 * Drives the menu through the GameTest helpers: each test loads MainMenu or LoadingScene, clicks
 * buttons by name, moves game time on with Wait, then checks what is on screen, the saved prefs
 * and how often a line was printed. ToCarSelection and SlideUp chain the clicks and waits that
 * several tests repeat. The waits matter, because Click asserts an empty reply, so a click the
 * host refuses fails the test on that line. Each test starts from GameTest's fresh statics and
 * in-memory prefs, and Dispose fails it if the engine logged errors.
 */
using Prime31;
using UnityEngine;
using Xunit;

// The menu's jobs, through the host's MainMenu and LoadingScene.
public class MenuTests : GameTest
{
	/// <summary>
	/// Menu waits 4.5 s for the intro page, then 3 s lets the page opened by Btn_Start come in and
	/// 4 s lets car selection come in after Btn_Traffic.
	/// </summary>
	static void ToCarSelection()
	{
		Menu();
		Click("Btn_Start");
		Wait(3);
		Click("Btn_Traffic");
		Wait(4);
	}

	/// <summary>
	/// The 1.2 s wait lets the option buttons finish sliding before the next click; the slide down
	/// in the slider test uses the same wait.
	/// </summary>
	static void SlideUp()
	{
		Click("Btn_slideUp");
		Wait(1.2f);
	}

	/// <summary>
	/// The checks at 2 s and at 4.5 s bracket the moment the intro page arrives, which is why Menu
	/// waits 4.5 s.
	/// </summary>
	[Fact]
	public void IntroPageComesInAfterTheCameraFlight()
	{
		Engine.LoadScene("MainMenu");
		Wait(2);
		Assert.False(OnScreen("Btn_Start"));
		Wait(2.5f);
		Assert.True(OnScreen("Btn_Start"));
		Assert.Equal("SignIn", Find("Btn_SignIn").guiTexture.texture.name);
		Assert.Equal(1, Count("[ads] ad: MENU"));
		Assert.True(StaticVariables.sv_btnController);
	}

	/// <summary>
	/// Entering IntroCarStop brings the page in one second instead of 4.5, and it also stops the
	/// car: kinematic body, wheel script off.
	/// </summary>
	[Fact]
	public void IntroCarReachingItsStopBringsTheIntroPageAtOnce()
	{
		Engine.LoadScene("MainMenu");
		Enter("IntroCarStop");
		Wait(1);
		Assert.True(OnScreen("Btn_Start"));
		Assert.True(Find("IntroCar").rigidbody.isKinematic);
		Assert.False(Find("WheelFrontLeft").GetComponent<Wheel>().enabled);
	}

	/// <summary>
	/// Run is used instead of Click at the end because the refusal reply is the expected result
	/// here.
	/// </summary>
	[Fact]
	public void OptionSliderShowsAndHidesTheOptionButtons()
	{
		Menu();
		SlideUp();
		Assert.True(OnScreen("Btn_Settings") && OnScreen("Btn_Store") && OnScreen("Btn_MoreGames"));
		Click("Btn_slideDown");
		Wait(1.2f);
		Assert.Equal("refused: Btn_Settings is disabled", Run("click Btn_Settings"));
		Assert.False(OnScreen("Btn_Store") || OnScreen("Btn_MoreGames"));
	}

	/// <summary>
	/// The About alpha is read 2 s after the click and again 6 s later; the third argument of
	/// Assert.Equal is the number of decimal places compared.
	/// </summary>
	[Fact]
	public void SettingsShowCreditsForFiveSecondsAndGoHome()
	{
		Menu();
		SlideUp();
		Click("Btn_Settings");
		Wait(3);
		Assert.True(OnScreen("Btn_About"));
		Assert.False(OnScreen("Btn_Start"));
		Click("Btn_About");
		Wait(2);
		Assert.Equal(0.5f, Find("About").guiTexture.color.a, 3);
		Wait(6);
		Assert.Equal(0f, Find("About").guiTexture.color.a, 3);
		Click("Btn_HomeMenu");
		Wait(4);
		Assert.True(OnScreen("Btn_Start"));
		Assert.False(OnScreen("Btn_About"));
	}

	/// <summary>
	/// Each of the three store buttons adds one "refused: not paid" line, so three clicks give a
	/// count of 3.
	/// </summary>
	[Fact]
	public void StorePurchasesAndPromoCodeUnlockNothing()
	{
		Menu();
		SlideUp();
		Click("Btn_Store");
		Wait(3);
		Click("Btn_Ads");
		Click("Btn_Cars");
		Click("Btn_Levels");
		Assert.Equal(3, Count("refused: not paid"));
		Click("Btn_PromoCode");
		Assert.Equal(1, Count("code refused"));
		Assert.Equal(0, PlayerPrefs.GetInt(GameSaveData.prefs_v2) + PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
	}

	/// <summary>
	/// Back then Start again shows the mode page can go home and return. HideCars and ShowCars are
	/// then called back to back and with pauses between, and Car01 must still be shown at the end.
	/// Its y angle above 1 shows it has turned during the 4 s wait.
	/// </summary>
	[Fact]
	public void GameModeRecordsTheModeAndShowsTheFirstCarTurning()
	{
		Menu();
		Click("Btn_Start");
		Wait(3);
		Click("Btn_BackGM");
		Wait(4);
		Assert.True(OnScreen("Btn_Start"));
		Click("Btn_Start");
		Wait(3);
		Click("Btn_FreeMode");
		Wait(4);
		Assert.Equal("FreeRoam", StaticVariables.sv_gameModeSelected);
		Assert.True(Find("Car01").activeSelf && Find("Platform").activeSelf && !Find("Car02").activeSelf);
		Assert.True(Find("Car01").transform.eulerAngles.y > 1);
		Assert.True(OnScreen("Btn_Drive"));
		CarDisplay.mscript_carShow.HideCars();
		CarDisplay.mscript_carShow.ShowCars();
		Wait(1);
		CarDisplay.mscript_carShow.HideCars();
		Wait(2);
		CarDisplay.mscript_carShow.ShowCars();
		Wait(3);
		Assert.True(Find("Car01").activeSelf);
	}

	/// <summary>
	/// A touch moved to x 900 drags the slider, and after one second its x has passed 0.2.
	/// </summary>
	[Fact]
	public void CarSelectionShowsTheCarItsTextAndFollowsDrags()
	{
		ToCarSelection();
		Click("Btn_Car05");
		Assert.True(Find("Car05").activeSelf && !Find("Car01").activeSelf);
		Assert.Equal(" Drive 50 km \n to unlock this car\n", Find("LockText").guiText.text);
		Assert.Equal(TextAnchor.MiddleCenter, Find("LockText").guiText.anchor);
		Run("touch moved 900 50");
		Wait(1);
		Assert.True(Find("VehicleSlider").transform.position.x > 0.2f);
		Click("Btn_BackCS");
		Wait(3);
		Assert.False(Find("Car05").activeSelf || Find("Platform").activeSelf);
		Assert.True(OnScreen("Btn_Traffic"));
	}

	/// <summary>
	/// Car02 starts locked, so the first Drive leaves MainMenu loaded. Setting prefs_v2 to 1
	/// unlocks it: the next click goes straight to LoadingScene, and 2 s later to Traffic, the mode
	/// ToCarSelection chose.
	/// </summary>
	[Fact]
	public void DriveLoadsTheModeOnlyWithAnUnlockedCar()
	{
		ToCarSelection();
		Click("Btn_Car02");
		Click("Btn_Drive");
		Wait(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		PlayerPrefs.SetInt(GameSaveData.prefs_v2, 1);
		Click("Btn_Drive");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Wait(2);
		Assert.Equal("Traffic", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes()
	{
		Menu();
		SlideUp();
		Click("Btn_Settings");
		Wait(3);
		Click("Btn_Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("SoundOff", Find("Btn_Sound").guiTexture.texture.name);
		Click("Btn_Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("SoundOn", Find("Btn_Sound").guiTexture.texture.name);
	}

	/// <summary>
	/// Signed out, the first Leaderboard click prints no leaderboard line and the second prints
	/// one.
	/// </summary>
	[Fact]
	public void PlayGamesButtonsSignInFirstThenShow()
	{
		Menu();
		Click("Btn_SignIn");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal("SignOut", Find("Btn_SignIn").guiTexture.texture.name);
		Click("Btn_SignIn");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal("SignIn", Find("Btn_SignIn").guiTexture.texture.name);
		Click("Btn_Leaderboard");
		Assert.Equal(0, Count("[game services] leaderboard"));
		Click("Btn_Leaderboard");
		Click("Btn_Achievement");
		Assert.Equal(1, Count("[game services] leaderboard"));
		Assert.Equal(1, Count("[game services] achievements"));
		SlideUp();
		Click("Btn_MoreGames");
		Assert.Equal(1, Count("[ads] more games"));
	}

	/// <summary>
	/// With 120 km saved, prefs_v2 turns 1 and prefs_v3 stays 0, and the text shows two decimals;
	/// the unlocked label keeps its trailing space.
	/// </summary>
	[Fact]
	public void SavedDistanceUnlocksShowsAndLabelsCars()
	{
		PlayerPrefs.SetFloat(GameSaveData.prefs_driven, 120);
		ToCarSelection();
		Assert.Equal("120.00 Km", Find("KmText").guiText.text);
		Assert.Equal(1, PlayerPrefs.GetInt(GameSaveData.prefs_v2));
		Assert.Equal(0, PlayerPrefs.GetInt(GameSaveData.prefs_v3));
		Click("Btn_Car02");
		Assert.Equal("CAR UNLOCKED ", Find("LockText").guiText.text);
	}

	/// <summary>
	/// The width drops to 1280 after the first frame but the inset stays 1920, so the overlay is
	/// sized from the width at load.
	/// </summary>
	[Fact]
	public void LoadingSceneSizesItsOverlayAndLoadsTheNamedScene()
	{
		Screen.width = 1920;
		StaticVariables.sv_LoadScene = "FreeRoam";
		Engine.LoadScene("LoadingScene");
		Frames(1);
		Screen.width = 1280;
		Assert.Equal(1920, Find("LoadingScreen").guiTexture.pixelInset.width);
		Wait(0.4f);
		Assert.StartsWith("Loading", Find("Percentage").guiText.text);
		Wait(0.2f);
		Assert.Equal("FreeRoam", Application.loadedLevelName);
	}

	/// <summary>
	/// With mf_load at 5 the scene is still Test after 0.9 s and is MainMenu by 2.4 s, with the
	/// text at 100%. The second Build calls loadLevel directly: the text changes before any frame,
	/// and the scene changes after one frame.
	/// </summary>
	[Fact]
	public void LoadGameCountsToAHundredThenLoadsAndShowsAsyncProgress()
	{
		StaticVariables.sv_LoadScene = "MainMenu";
		LoadGame load = null;
		System.Action build = () =>
		{
			load = Host.Scenes.Gui("Overlay", 0, 0).gameObject.AddComponent<LoadGame>();
			load.LoadingScreen = load.guiTexture;
			load.Text_Per = Host.Scenes.Text("Percentage", 0.5f, 0.1f);
			load.mf_load = 5;
		};
		Build(build);
		Wait(0.9f);
		Assert.Equal("Test", Application.loadedLevelName);
		Wait(1.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("Loading...100%", load.Text_Per.text);
		Build(build);
		load.loadLevel("MainMenu");
		Assert.Equal("Loading0.9", load.Text_Per.text);
		Frames(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
