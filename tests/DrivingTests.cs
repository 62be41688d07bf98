/*
 * Plays the driving scenes as a player would. Each test may first seed PlayerPrefs or
 * StaticVariables, then loads a scene with Drive and feeds input through Click, Enter and Run
 * commands (axis, touch, mouse, exit, hit). It lets time pass with Wait or Frames, then checks
 * scene objects, static flags, stored prefs and how many times a text was counted. Seeding comes
 * before Drive so that the scene starts with those values.
 */
using UnityEngine;
using Xunit;

// The driving scenes' jobs, through the host's Traffic, FreeRoam and CheckPoint scenes.
public class DrivingTests : GameTest
{
	// Into an activator's trigger and on its "go to level" button.
	static void StartLevel(string activator)
	{
		Enter(activator);
		Click("PlayGame");
	}

	[Fact]
	public void DrivingMovesCountsPausesRetriesAndGoesHome()
	{
		Drive("Traffic");
		Run("axis Vertical 1");
		Wait(2);
		Assert.True(Car.transform.position.z > 10);
		// Two seconds at full throttle should show a distance under one kilometre but above zero,
		// with two decimals.
		Assert.Matches(@"^0\.\d\d Km$", Find("DistanceText").guiText.text);
		Assert.NotEqual("0.00 Km", Find("DistanceText").guiText.text);
		Click("Btn_Pause");
		Assert.Equal(0, Time.timeScale);
		// Pausing is expected to have written the driven distance to PlayerPrefs already.
		Assert.True(PlayerPrefs.GetFloat(GameSaveData.prefs_driven) > 0);
		float z = Car.transform.position.z;
		// With timeScale at 0, a second of waiting must leave the car where it was.
		Wait(1);
		Assert.Equal(z, Car.transform.position.z);
		Click("Btn_Resume");
		Wait(0.5f);
		Assert.True(Car.transform.position.z > z);
		Run("axis Vertical 0");
		Click("Btn_Pause");
		Click("Btn_Retry");
		// Retry asks for a scene load, which comes in only at the end of a frame, so a Wait is
		// needed before the level name and the car's start position can be checked.
		Wait(1);
		Assert.Equal("Traffic", Application.loadedLevelName);
		Assert.Equal(0, Car.transform.position.z);
		Click("Btn_Pause");
		Click("Btn_HomeLevel");
		Wait(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AchievementsComeFromDistanceAndDiamondsAndReachTheService()
	{
		// Both values sit just under what driving on and one diamond add. The drive unlocks sku_0
		// alone, and the diamond's 1000 points (see the next test) take the score from 49500 to
		// 50500 and add sku_4.
		PlayerPrefs.SetFloat(GameSaveData.prefs_driven, 49.999f);
		PlayerPrefs.SetFloat(GameSaveData.prefs_score, 49500);
		Drive("FreeRoam");
		Run("axis Vertical 1");
		Wait(2);
		Assert.Equal(new[] { "sku_0" }, IntegerPGS.Instance.unlocked);
		Enter("Diamond1");
		Assert.Equal(new[] { "sku_0", "sku_4" }, IntegerPGS.Instance.unlocked);
	}

	[Fact]
	public void DiamondPlaysAddsScoreSpawnsEffectAndGoes()
	{
		Drive("Traffic");
		Enter("Diamond2");
		Assert.Equal(1, Count("[sound] play DiamondSound"));
		Assert.Equal(1000, PlayerPrefs.GetFloat(GameSaveData.prefs_score));
		Assert.Null(Find("Diamond2"));
		Assert.Equal(new Vector3(0, 0.5f, 40), Find("DaimondEffect").transform.position);
	}

	[Fact]
	public void CourseCheckpointsSwitchTheNextOnAndWrapAtEighteen()
	{
		Drive("CheckPoint");
		// Names are zero-padded to three digits, and i % 18 + 1 names the next checkpoint, so
		// after Checkpoint018 comes Checkpoint001.
		for (int i = 1; i <= 18; i++)
		{
			Enter("Checkpoint" + i.ToString("000"));
			Assert.False(Find("Checkpoint" + i.ToString("000")).activeSelf);
			Assert.True(Find("Checkpoint" + (i % 18 + 1).ToString("000")).activeSelf);
		}
		// After a full lap only the next checkpoint is on, so ones passed earlier stay off.
		Assert.False(Find("Checkpoint002").activeSelf || Find("Checkpoint005").activeSelf);
		// A second lap finishes the course with one ach_7 unlock and one collector line, while
		// each of the 36 entries plays the sound.
		for (int i = 1; i <= 18; i++) Enter("Checkpoint" + i.ToString("000"));
		Assert.Equal(new[] { "ach_7" }, IntegerPGS.Instance.unlocked);
		Assert.Equal(1, Count("CheckPoint collector"));
		Assert.Equal(36, Count("[sound] play CheckPointSound"));
	}

	[Fact]
	public void ActivatorsShowTheirButtonAndStartUnlockedLevels()
	{
		// With three levels unlocked, the locks on levels 2 and 3 are hidden and the lock on level
		// 4 shows.
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 3);
		Drive("Traffic");
		Assert.False(Find("Lock2").renderer.enabled || Find("Lock3").renderer.enabled);
		Assert.True(Find("Lock4").renderer.enabled);
		Enter("CheckPointLvl3_Activator");
		Assert.True(OnScreen("PlayGame") && Find("LevelBoard").guiTexture.enabled && !Find("StuntBoard").guiTexture.enabled);
		// Leaving the trigger is expected to give back no text and to hide the button and board
		// again.
		Assert.Equal("", Run("exit CheckPointLvl3_Activator"));
		Assert.False(Find("PlayGame").guiTexture.enabled || Find("LevelBoard").guiTexture.enabled);
		StartLevel("CheckPointLvl3_Activator");
		Assert.True(Find("CheckPointLvl3").activeSelf);
		Assert.Equal(Find("Lvl3Start").transform.position, Car.transform.position);
		// A stunt activator sets the stunt flag and asks for a scene load, which shows only after
		// the Wait.
		StartLevel("StuntLvl1_Activator");
		Assert.True(StaticVariables.sv_levelTypeStunt);
		Wait(1);
		Assert.Equal("StuntScene01", Application.loadedLevelName);
	}

	[Fact]
	public void LockedLevelsDoNothing()
	{
		// With 4 levels unlocked, level 5 and stunt level 6 are locked: nothing turns on, no scene
		// loads and the car stays at the origin.
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 4);
		Drive("Traffic");
		StartLevel("CheckPointLvl5_Activator");
		Assert.False(Find("CheckPointLvl5").activeSelf);
		Run("exit CheckPointLvl5_Activator");
		StartLevel("StuntLvl6_Activator");
		Wait(1);
		Assert.Equal("Traffic", Application.loadedLevelName);
		Assert.Equal(Vector3.zero, Car.transform.position);
	}

	[Fact]
	public void TimedLevelIsWonByPassingEveryCheckpoint()
	{
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 5);
		Drive("Traffic");
		StartLevel("CheckPointLvl5_Activator");
		// Level 5 has three checkpoints, and one second in, its timer reads 54.
		Assert.Equal(3, GameManager.mstatic_gameManager.mf_CheckPoints);
		Wait(1);
		Assert.Equal("54", Find("TimerText").guiText.text);
		Enter("Checkpoint501");
		Enter("Checkpoint502");
		// The level is won only on the last of the three checkpoints, which raises the unlocked
		// count from 5 to 6.
		Assert.Equal(0, Count("LevelComplete"));
		Enter("Checkpoint503");
		Assert.Equal(1, Count("LevelComplete"));
		Assert.Equal(6, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
		Assert.Equal(1, Count("[sound] play LevelWinSound"));
		Assert.Equal(1, Count("[ads] ad: LEVEL_COMPLETE"));
		Assert.Equal(1, Count("[ads] rate popup"));
		Assert.True(StaticVariables.sv_levelComplete && !Find("PlayArea").activeSelf);
		Wait(1);
		Click("Btn_Share");
		Assert.Equal(1, Count("[ads] share"));
		Click("Btn_BackToGame");
		Assert.False(Find("CheckPointLvl5").activeSelf);
		Assert.True(Find("PlayArea").activeSelf && !StaticVariables.sv_levelComplete);

		// Started again from its activator, the level has all its checkpoints back.
		Run("exit CheckPointLvl5_Activator");
		StartLevel("CheckPointLvl5_Activator");
		Enter("Checkpoint501");
		Enter("Checkpoint502");
		Enter("Checkpoint503");
		Assert.Equal(2, Count("LevelComplete"));
	}

	[Fact]
	public void TimedLevelFailsWhenTheTimerRunsOutAndRetriesFromItsStart()
	{
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 3);
		Drive("Traffic");
		StartLevel("CheckPointLvl3_Activator");
		Enter("Checkpoint301");
		Run("axis Vertical 1");
		// Waiting 45.1 s runs past the level 3 clock, which reads 44 one second after the retry
		// below.
		Wait(45.1f);
		// The trailing newline keeps this text from also matching inside LevelFailSound.
		Assert.Equal(1, Count("LevelFail\n"));
		Assert.Equal(1, Count("[sound] play LevelFailSound"));
		Assert.Equal(1, Count("[ads] ad: LEVEL_FAIL"));
		Assert.True(StaticVariables.sv_levelFailed);
		// A failed level unlocks nothing.
		Assert.Equal(3, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
		Run("axis Vertical 0");
		Wait(1);
		Click("Btn_RetryTimer");
		// Retry puts back the level's checkpoints, its checkpoint count and its start position,
		// and restarts its clock.
		Assert.True(Find("Checkpoint301").activeSelf && !StaticVariables.sv_levelFailed);
		Assert.Equal(3, GameManager.mstatic_gameManager.mf_CheckPoints);
		Assert.Equal(Find("Lvl3Start").transform.position, Car.transform.position);
		Wait(1);
		Assert.Equal("44", Find("TimerText").guiText.text);
	}

	[Fact]
	public void ControlTextureLeavesOnlyItsSchemeActiveAndHighlighted()
	{
		Drive("FreeRoam");
		Click("Btn_Pause");
		Vector2 tilt = Find("Ctrl_Tilt").guiTexture.GetScreenRect().center;
		// The pause menu is open here, and a touch at the centre of the tilt icon's rect selects
		// tilt. The chosen icon is drawn at 0.5 alpha and the others at 0.3.
		Run("touch began " + tilt.x + " " + tilt.y);
		Assert.True(StaticVariables.sv_tiltControl && !StaticVariables.sv_btnController);
		Assert.True(Find("TiltControls").activeSelf && !Find("SteerControls").activeSelf && !Find("ButtonControls").activeSelf);
		Assert.Equal(0.5f, Find("Ctrl_Tilt").guiTexture.color.a);
		Assert.Equal(0.3f, Find("Ctrl_Steer").guiTexture.color.a);
	}

	[Fact]
	public void SteeringWheelTurnsWithinItsLockSteersAndRecentres()
	{
		// Set before Drive so that the scene starts with the steering wheel; the drag from (213,
		// 340) is expected to leave the wheel at -100.
		StaticVariables.sv_steeringControl = true;
		Drive("FreeRoam");
		Run("touch began 213 340");
		Run("touch moved 330 280");
		Run("touch moved 400 150");
		Run("touch moved 350 100");
		Assert.Equal(-100, SteeringGUI.wheelAngle);
		Run("axis Vertical 1");
		Wait(1);
		// A yaw between 10 and 180 after a second at full throttle shows that the wheel turned the
		// car.
		Assert.InRange(Car.transform.eulerAngles.y, 10, 180);
		Run("touch ended 350 100");
		Wait(1);
		// Once the touch ends, the wheel is back at 0 within a second.
		Assert.Equal(0, SteeringGUI.wheelAngle);
	}

	[Fact]
	public void CameraSwitchRemovesTheTutorialOnceAndResetterStandsTheCarUp()
	{
		Drive("Traffic");
		Click("Btn_CameraSwitch");
		// The first switch hides the tutorial, and switching back records it as seen.
		Assert.True(Find("CarCamera").activeSelf && !Find("Main Camera").activeSelf && !Find("Tutorial").activeSelf);
		Click("Btn_CameraSwitch");
		Assert.True(Find("Main Camera").activeSelf && StaticVariables.sv_tutorialSeen);
		// The car is tipped to (80, 30, 40). The resetter is expected to keep its yaw of 30, level
		// it and set its height to 2, to three decimals.
		Car.transform.rotation = Quaternion.Euler(80, 30, 40);
		Click("Btn_Resetter");
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 30, 0), Car.transform.eulerAngles), 3);
		Assert.Equal(2, Car.transform.position.y, 3);
	}

	[Fact]
	public void CamerasFollowTheCarAndFaceBackWhileReversing()
	{
		// Set before Drive; after two seconds forward, the follow camera is expected to be past z
		// 10.
		StaticVariables.sv_cameraInPosi = true;
		Drive("Traffic");
		Run("axis Vertical 1");
		Wait(2);
		Assert.True(Find("Main Camera").transform.position.z > 10);
		Click("Btn_CameraSwitch");
		// Four seconds of reverse turn the car camera to face back (local yaw 180), and four
		// seconds forward turn it to 0 again.
		Run("axis Vertical -1");
		Wait(4);
		Assert.Equal(180, Find("CarCamera").transform.localEulerAngles.y, 2);
		Run("axis Vertical 1");
		Wait(4);
		Assert.Equal(0, Find("CarCamera").transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void HeldHandBrakeKeepsTheCameraFacingFront()
	{
		Drive("Traffic");
		Click("Btn_CameraSwitch");
		Vector2 brake = Find("HandBrake").guiTexture.GetScreenRect().center;
		// The mouse stays down on the hand brake, and while it is held, reversing leaves the car
		// camera at yaw 0.
		Run("mouse down " + brake.x + " " + brake.y);
		Run("axis Vertical -1");
		Wait(4);
		Assert.Equal(0, Find("CarCamera").transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void TrafficPausesNearStopsFarResumesAndStopsWhenHit()
	{
		Drive("Traffic");
		hoMove traffic = Find("TrafficCar1").GetComponent<hoMove>();
		// Two frames let hoMove run its Start and begin moving.
		Frames(2);
		Assert.True(traffic.moving);
		// Near the player's car the traffic pauses, and at z -80 it is still not moving. At z -50
		// it moves again, and it keeps moving when the car comes back to the origin.
		Car.transform.position = traffic.transform.position;
		Frames(1);
		Assert.False(traffic.moving);
		Car.transform.position = new Vector3(0, 0, -80);
		Frames(1);
		Assert.False(traffic.moving);
		Car.transform.position = new Vector3(0, 0, -50);
		Frames(1);
		Assert.True(traffic.moving);
		Frames(1);
		Assert.True(traffic.moving);
		Car.transform.position = Vector3.zero;
		Frames(2);
		Assert.True(traffic.moving);
		// After OnCarhit, the same far-then-near sequence no longer sets the traffic car moving.
		traffic.GetComponent<CarAIMovementController>().OnCarhit();
		Car.transform.position = new Vector3(0, 0, -80);
		Frames(1);
		Car.transform.position = Vector3.zero;
		Frames(2);
		Assert.False(traffic.moving);
		// Hitting AirportGate is expected to give back no text, leave the gate with zero mass and
		// play one hit sound.
		Assert.Equal("", Run("hit AirportGate"));
		Assert.Equal(0, Find("AirportGate").rigidbody.mass);
		Assert.Equal(1, Count("[sound] play HitSound"));
	}

	[Fact]
	public void RainComesAndGoesAndBrakeLightsFollowThePedal()
	{
		Drive("FreeRoam");
		// Rain starts by 20.1 s and the sun is dimmed to between 0.1 and 0.2 five seconds later.
		// Fifteen seconds after that the rain has stopped, with one play and one stop of its
		// sound.
		Wait(20.1f);
		Assert.True(Find("RainParticles").activeSelf);
		Wait(5);
		Assert.InRange(Find("Sun").light.intensity, 0.1f, 0.2f);
		Wait(15);
		Assert.False(Find("RainParticles").activeSelf);
		Assert.Equal(1, Count("[sound] play Rain"));
		Assert.Equal(1, Count("[sound] stop Rain"));
		Run("axis Vertical 1");
		Wait(0.5f);
		// Under throttle the brake lights are scaled to zero, and off the pedal they return to
		// 0.85 in x.
		Assert.Equal(Vector3.zero, Find("LBrakeLight").transform.localScale);
		Run("axis Vertical 0");
		Wait(0.5f);
		Assert.Equal(0.85f, Find("RBrakeLight").transform.localScale.x, 3);
	}

	[Fact]
	public void SceneHelpersTurnSizeAndAnimate()
	{
		// Screen is static, so the 1920 by 1200 size is set only for the load and put back at
		// once. 192 is a tenth of 1920, and 16 by 10 matches the 1920:1200 ratio.
		Screen.width = 1920;
		Screen.height = 1200;
		Drive("Traffic");
		Screen.width = 1280;
		Screen.height = 800;
		Assert.Equal(192, Find("Logo").guiTexture.pixelInset.width);
		Assert.Equal(new Vector3(16, 10, 1), Find("Background").transform.localScale);
		Wait(0.5f);
		// Half a second turns the Star to between 40 and 42 degrees of yaw, and a back wheel's
		// forward z to between -0.3 and -0.1.
		Assert.InRange(Find("Star").transform.eulerAngles.y, 40, 42);
		Assert.InRange(Find("WheelBackLeft").transform.forward.z, -0.3f, -0.1f);
		// The main menu loads at once through Engine, and 0.15 s later its Finger shows the
		// Finger2 texture.
		Engine.LoadScene("MainMenu");
		Wait(0.15f);
		Assert.Equal("Finger2", Find("Finger").guiTexture.texture.name);
	}
}
