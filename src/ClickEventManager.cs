/*
 * Turns the name of a clicked UI element into game actions. Each button name is matched exactly in
 * a switch, and that case calls other scripts through their static references
 * (MenuHandler.mscript_menu, ShowCarIntro.mscript_camControl, CarDisplay, GameManager,
 * LevelManager and others) or writes shared values in StaticVariables. The menu flow runs from
 * Start, to a mode button that stores sv_gameModeSelected and shows the cars, to a car button that
 * stores sv_carSelected, then to Drive. Retry later reads the stored mode as a scene name. Each
 * call assumes the script it uses has set its static reference in the current scene.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;
using Prime31.P31RestKit;

/// <summary>
/// Both entry points are static, so callers use them without holding this component.
/// </summary>
public class ClickEventManager : MonoBehaviour {
	
	static Dictionary <string , int> cc = new Dictionary<string, int> ();
	
	static Dictionary <string , int> cd = new Dictionary<string, int> ();

	/// <summary>
	/// The match is exact and case-sensitive, and a name with no case does nothing; adding a button
	/// means adding a case whose label equals the name it sends.
	/// </summary>
	public static void CheckGUIClick(string clickedGUI)
	{

		if (clickedGUI == null)
						return; // Incase if gameobject has no NGUI script to interact with
		
		// Every received name is logged, matched or not, which shows the exact string a new button
		// sends.
		Debug.Log(clickedGUI);

		switch (clickedGUI)
		{
		// On each menu transition, RemoveUI takes a panel index that differs per button, and the
		// camera move is paired with it; keep the two together when changing a screen.
		case "Btn_Start":
			MenuHandler.mscript_menu.RemoveUI(0);
				ShowCarIntro.mscript_camControl.GameModeCam();
				break;
		case "Btn_slideUp":
			MenuHandler.mscript_menu.OptionIn();		
			break;
		case "Btn_slideDown":
			MenuHandler.mscript_menu.OptionOut();		
			break;
		case "Btn_Settings":
			MenuHandler.mscript_menu.RemoveUI(0);
			ShowCarIntro.mscript_camControl.SettingsCam();		
			break;
		case "Btn_HomeMenu":
				ShowCarIntro.mscript_camControl.IntroCam();
				MenuHandler.mscript_menu.RemoveUI(1);
			break;
		case "Btn_Store":
			MenuHandler.mscript_menu.RemoveUI(0);
			ShowCarIntro.mscript_camControl.StoreCam();	
			break;
		case "Btn_BackCS":
			CarDisplay.mscript_carShow.HideCars();
				ShowCarIntro.mscript_camControl.GameModeCam();
				MenuHandler.mscript_menu.RemoveUI(3);
			break;
		case "Btn_BackGM":
				ShowCarIntro.mscript_camControl.IntroCam();
				MenuHandler.mscript_menu.RemoveUI(2);
				break;
		// The three mode buttons differ only in the string stored; CarShow(1) sets the preview to
		// the first car before the cars are shown. Btn_Retry later loads this string as a scene
		// name, so it must match a loadable scene, e.g. "Traffic".
		case "Btn_Traffic":
			CarDisplay.mscript_carShow.CarShow(1);
			CarDisplay.mscript_carShow.ShowCars();
			StaticVariables.sv_gameModeSelected = "Traffic";
			MenuHandler.mscript_menu.RemoveUI(2);
			ShowCarIntro.mscript_camControl.CarSelection();
			break;
		case "Btn_FreeMode":
			CarDisplay.mscript_carShow.CarShow(1);
			CarDisplay.mscript_carShow.ShowCars();
			StaticVariables.sv_gameModeSelected = "FreeRoam";
			MenuHandler.mscript_menu.RemoveUI(2);
			ShowCarIntro.mscript_camControl.CarSelection();
			break;
		case "Btn_CheckPoint":
			CarDisplay.mscript_carShow.CarShow(1);
			CarDisplay.mscript_carShow.ShowCars();
			StaticVariables.sv_gameModeSelected = "CheckPoint";
			MenuHandler.mscript_menu.RemoveUI(2);
			ShowCarIntro.mscript_camControl.CarSelection();
			break;
		case "Btn_Pause":
			AchievementHandler.mscript_achievements.addToPrefs();
			GameManager.mstatic_gameManager.PauseGame();
			break;
		case "Btn_Resume":
			GameManager.mstatic_gameManager.ResumeGame();
			break;
		case "Btn_Retry":
			// Time.timeScale persists across scene loads in Unity, so it is reset to 1 here so the
			// next scene does not start with a changed scale.
			Time.timeScale = 1;
				// The target scene goes through StaticVariables and LoadingScene is opened in its
				// place; Btn_HomeLevel uses the same route with "MainMenu".
				StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
				Application.LoadLevel("LoadingScene");
			break;
		case "Btn_RetryTimer":
			Time.timeScale = 1;
			GameManager.mstatic_gameManager.RetryTimer();

			// After the retry, the ad calls run in this order: show popup, show ad, hide popup;
			// the other two stunt retry cases repeat the same sequence.
			IntegerAdsManager.Instance.ShowPopupAd (GameState.GAME_PLAY);
			IntegerAdsManager.Instance.ShowAd  (GameState.GAME_PLAY);
			IntegerAdsManager.Instance.HidePopupAd ();
			break;
		case "Btn_BackToGame":
			GameManager.mstatic_gameManager.BackToGame();
			break;
		case "Btn_Share":
			IntegerAdsManager.Instance.Share ();
			break;
		case "Btn_RetryStunt":
			Time.timeScale = 1;
			LevelManager.mscript_levelManager.RetryStunt();

			IntegerAdsManager.Instance.ShowPopupAd (GameState.GAME_PLAY);
			IntegerAdsManager.Instance.ShowAd  (GameState.GAME_PLAY);
			IntegerAdsManager.Instance.HidePopupAd ();
			break;
		case "Btn_RetryStuntStart":
			Time.timeScale = 1;
			LevelManager.mscript_levelManager.RetryWholeLevel();

			IntegerAdsManager.Instance.ShowPopupAd (GameState.GAME_PLAY);
			IntegerAdsManager.Instance.ShowAd  (GameState.GAME_PLAY);
			IntegerAdsManager.Instance.HidePopupAd ();
			break;
		case "Btn_BackToGameStunt":
			Time.timeScale = 1;
			LevelManager.mscript_levelManager.BackToGame();
			break;
		case "Btn_PauseStunt":
			LevelManager.mscript_levelManager.PauseGame();
			break;
		case "Btn_ResumeStunt":
			LevelManager.mscript_levelManager.ResumeGame();
			break;
		case "Btn_Drive":
				MenuHandler.mscript_menu.StartGame();
				break;
		case "Btn_Resetter":
			ForcedReset.mscript_reset.ResetVehicle();
				break;
		case "Btn_HomeLevel":
			Time.timeScale = 1;
				StaticVariables.sv_LoadScene = "MainMenu";
				Application.LoadLevel("LoadingScene");
				break;
		case "Btn_CameraSwitch":
			SimpleActivatorMenu.mscript_cameraChange.ChangeCamera();
			
			// Only the first camera switch removes the tutorial, because the flag is set to true
			// before RemoveTutorial and later switches skip this block.
			if(StaticVariables.sv_tutorialSeen == false)
			{
				StaticVariables.sv_tutorialSeen = true;
				GameManager.mstatic_gameManager.RemoveTutorial();
			}
			break;
		case "Btn_About":
			if(StaticVariables.sv_aboutPressed == false)
			{
				Credits.mscript_abt.ShowCredits();
			}
			break;
		// sv_carSelectedNumber is zero-based, while CarShow and TextChange take a one-based index;
		// e.g. Btn_Car04 stores 3 and passes 4. The stored name is not always of the form "CarNN",
		// e.g. "FastCar" for Btn_Car04.
		case "Btn_Car01":
			StaticVariables.sv_carSelected = "Car01";
			StaticVariables.sv_carSelectedNumber = 0;
			CarDisplay.mscript_carShow.CarShow(1);
			UnlockText.mscript_lockText.TextChange(1);
			break;
		case "Btn_Car02":
			StaticVariables.sv_carSelected = "Car02";
			StaticVariables.sv_carSelectedNumber = 1;
			CarDisplay.mscript_carShow.CarShow(2);
			UnlockText.mscript_lockText.TextChange(2);
			break;
		case "Btn_Car03":
			StaticVariables.sv_carSelected = "Car03";
			StaticVariables.sv_carSelectedNumber = 2;
			CarDisplay.mscript_carShow.CarShow(3);
			UnlockText.mscript_lockText.TextChange(3);
			break;
		case "Btn_Car04":
			StaticVariables.sv_carSelected = "FastCar";
			StaticVariables.sv_carSelectedNumber = 3;
			CarDisplay.mscript_carShow.CarShow(4);
			UnlockText.mscript_lockText.TextChange(4);
			break;
		case "Btn_Car05":
			StaticVariables.sv_carSelected = "BlackSUV";
			StaticVariables.sv_carSelectedNumber = 4;
			CarDisplay.mscript_carShow.CarShow(5);
			UnlockText.mscript_lockText.TextChange(5);
			break;
		case "Btn_Car06":
			StaticVariables.sv_carSelected = "RedSUV";
			StaticVariables.sv_carSelectedNumber = 5;
			CarDisplay.mscript_carShow.CarShow(6);
			UnlockText.mscript_lockText.TextChange(6);
			break;
		case "Btn_Car07":
			StaticVariables.sv_carSelected = "GreenJeep";
			StaticVariables.sv_carSelectedNumber = 6;
			CarDisplay.mscript_carShow.CarShow(7);
			UnlockText.mscript_lockText.TextChange(7);
			break;
		case "Btn_Car08":
			StaticVariables.sv_carSelected = "RedJeep";
			StaticVariables.sv_carSelectedNumber = 7;
			CarDisplay.mscript_carShow.CarShow(8);
			UnlockText.mscript_lockText.TextChange(8);
			break;
		case "Btn_Car09":
			StaticVariables.sv_carSelected = "BlueJeep";
			StaticVariables.sv_carSelectedNumber = 8;
			CarDisplay.mscript_carShow.CarShow(9);
			UnlockText.mscript_lockText.TextChange(9);
			break;
		case "Btn_Car10":
			StaticVariables.sv_carSelected = "ArmyJeep";
			StaticVariables.sv_carSelectedNumber = 9;
			CarDisplay.mscript_carShow.CarShow(10);
			UnlockText.mscript_lockText.TextChange(10);
			break;
		case "Btn_SignIn":

			// One button toggles sign-in based on the current state, and MenuHandler is told the
			// new state as soon as authenticate or signOut returns.
			if(PlayGameServices.isSignedIn()==false)
			{
				// NOT SIGNED IN
				// Authenticate user through PGS
				PlayGameServices.authenticate();
				MenuHandler.mscript_menu.GoogleSignedIn();
			}
			else
			{
				// ALREADY SIGNED IN
				// Sign out of PGS
				PlayGameServices.signOut();
				MenuHandler.mscript_menu.GoogleSignedOut();
			}

			break;

		case "Btn_Leaderboard":

			// While signed out, a click only starts authentication, so the leaderboard opens on a
			// later click once signed in; Btn_Achievement works the same way.
			if(PlayGameServices.isSignedIn()==false)
			{
				// NOT SIGNED IN
				// Authenticate user through PGS
				PlayGameServices.authenticate();
			}
			else
			{
				// ALREADY SIGNED IN
				// SHOW LEADERBOARD
				IntegerPGS.Instance.ShowLeaderBoard();
			}
			
			break;

		case "Btn_Achievement":

			if(PlayGameServices.isSignedIn()==false)
			{
				// NOT SIGNED IN
				// Authenticate user through PGS
				PlayGameServices.authenticate();
			}
			else
			{
				// ALREADY SIGNED IN
				// SHOW ACHIEVEMENTS
				IntegerPGS.Instance.ShowAchievements();
			}

			break;

		// The product ID is passed to GoogleIAB.purchaseProduct, and nothing here handles the
		// purchase result.
		case "Btn_Ads":
			MenuHandler.mscript_menu.StopRemoveAdsAnimation();
			GoogleIAB.purchaseProduct("com.integer.extremeracingcardriving.noads");
			break;

		case "Btn_Cars":
			MenuHandler.mscript_menu.StopCarUnlockAnimation();
			GoogleIAB.purchaseProduct("com.integer.extremeracingcardriving.unlockalllevels");
			break;

		case "Btn_Levels":
			GoogleIAB.purchaseProduct("com.integer.extremeracingcardriving.unlockallcarsandlevels");
			break;

		case "Btn_PromoCode":
			// The popup shows this text, which promises that all cars and levels will be unlocked.
			IntegerAdsManager.Instance.ShowPromoPopup("Enter Promo Code to unlock all Cars and Levels, worth $5.99");
			break;

		case "Btn_MoreGames":
			IntegerAdsManager.Instance.ShowMoreGames();
			break;
		}
	}

	/// <summary>
	/// Overload that also takes the clicked object; it handles only the name "Setting", which just
	/// logs, and ignores all other names after logging them.
	/// </summary>
	public static void CheckGUIClick(string clickedGUI,GameObject _obj)
	{
		if (clickedGUI == null)
			return;

		Debug.Log (clickedGUI);
		switch (clickedGUI)
		{

		case "Setting":
			Debug.Log ("setting clicked");
		break;
		}
	}
}
