/*
 * Plays the stunt scenes either from the Traffic map, through an activator and PlayGame, or
 * through Stunt, which sets the statics an activator sets and loads the scene itself. Tests press
 * buttons and enter triggers by name, then check the car's position, timeScale, pages, the saved
 * level count and how often lines were printed. Waits cover the delayed ads and the scene loads.
 */
using UnityEngine;
using Xunit;

// The stunt scenes' jobs, through the host's stunt scenes and the map's activators.
public class StuntTests : GameTest
{
	// A stunt scene as its activator leaves it: type and name set, then loaded.
	static void Stunt(string scene)
	{
		StaticVariables.sv_levelTypeStunt = true;
		StaticVariables.sv_levelName = scene;
		Engine.LoadScene(scene);
		// One frame runs before the test acts on the scene.
		Frames(1);
	}

	/// <summary>
	/// After SavePoint1 is passed, RetryStunt puts the car at (0, 0, 60), while RetryStuntStart
	/// puts it at the origin. Both the fail ad and the win ad come only after a wait, so their
	/// counts are read after Wait.
	/// </summary>
	[Fact]
	public void StuntLevelFromTheMapFailsRetriesPausesWinsAndGoesBack()
	{
		Drive("Traffic");
		Enter("StuntLvl1_Activator");
		Click("PlayGame");
		Wait(1);
		Assert.Equal("StuntScene01", Application.loadedLevelName);
		Enter("SavePoint1");
		Assert.Null(Find("SavePoint1"));
		Run("axis Vertical 1");
		Enter("Water");
		Assert.Equal(1, Count("[sound] play LevelFailSound"));
		Wait(0.6f);
		Assert.Equal(1, Count("[ads] ad: LEVEL_FAIL"));
		Run("axis Vertical 0");
		Click("Btn_RetryStunt");
		Wait(1);
		Assert.Equal(new Vector3(0, 0, 60), Car.transform.position);
		Click("Btn_PauseStunt");
		Assert.True(Time.timeScale == 0 && Find("PausePage").activeSelf);
		Click("Btn_ResumeStunt");
		Assert.True(Time.timeScale == 1 && !Find("PausePage").activeSelf);
		Click("Btn_PauseStunt");
		Click("Btn_RetryStuntStart");
		Assert.Equal(Vector3.zero, Car.transform.position);
		Enter("Finish");
		Assert.False(Find("Finish").renderer.enabled);
		Assert.Equal(2, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
		Assert.Equal(1, Count("[sound] play LevelWinSound"));
		Assert.Equal(1, Count("[game services] score submitted"));
		Assert.Equal(0, Count("[ads] ad: LEVEL_COMPLETE"));
		Wait(0.5f);
		Assert.Equal(1, Count("[ads] ad: LEVEL_COMPLETE"));
		Click("Btn_BackToGameStunt");
		Wait(1);
		Assert.Equal("Traffic", Application.loadedLevelName);
	}

	/// <summary>
	/// A win saves one more than the stored count for scenes 03 and 05. Winning scene 02 with 9
	/// stored leaves 9, so the count never goes down. With sv_rateNow set, the rate popup is
	/// printed once.
	/// </summary>
	[Fact]
	public void WinUnlocksTheNextLevelOfItsSceneOnlyUpward()
	{
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 4);
		StaticVariables.sv_rateNow = true;
		Stunt("StuntScene03");
		Enter("Finish");
		Assert.Equal(5, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
		Assert.Equal(1, Count("[ads] rate popup"));
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 8);
		Stunt("StuntScene05");
		Enter("Finish");
		Assert.Equal(9, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
		Stunt("StuntScene02");
		Enter("Finish");
		Assert.Equal(9, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
	}

	/// <summary>
	/// Going from 10 to 11 gives sku_9, and a second win does not print the award line again.
	/// </summary>
	[Fact]
	public void WinningTheLastSceneGivesTheAllLevelsAwardOnce()
	{
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 10);
		Stunt("StuntScene06");
		Enter("Finish");
		Assert.Equal(11, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
		Assert.Equal(new[] { "sku_9" }, IntegerPGS.Instance.unlocked);
		Stunt("StuntScene06");
		Enter("Finish");
		Assert.Equal(1, Count("Game Complete Achievement"));
	}

	/// <summary>
	/// Scene 04 starts with steering controls. Touching Ctrl_Button while paused switches to button
	/// controls and dims the button to half alpha, and scene 05 then loads with button controls
	/// too.
	/// </summary>
	[Fact]
	public void ControlTextureOnStuntLevelsGoesThroughLevelManager()
	{
		Stunt("StuntScene04");
		Assert.True(Find("SteerControls").activeSelf && !Find("ButtonControls").activeSelf);
		Click("Btn_PauseStunt");
		Vector2 button = Find("Ctrl_Button").guiTexture.GetScreenRect().center;
		Run("touch began " + button.x + " " + button.y);
		Assert.True(Find("ButtonControls").activeSelf && !Find("SteerControls").activeSelf && !Find("TiltControls").activeSelf);
		Assert.Equal(0.5f, Find("Ctrl_Button").guiTexture.color.a);
		Stunt("StuntScene05");
		Assert.True(Find("ButtonControls").activeSelf && !Find("SteerControls").activeSelf);
	}
}
