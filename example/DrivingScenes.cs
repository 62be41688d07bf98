// The driving scenes the host builds in code: one map for Traffic, FreeRoam and CheckPoint, with
// traffic cars in Traffic and the checkpoint course in CheckPoint.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// The three names build the same map; the mode string passed to Map alone decides the
		/// course triggers and the traffic.
		/// </summary>
		static void RegisterDriving()
		{
			Engine.RegisterScene("Traffic", () => Map("Traffic"));
			Engine.RegisterScene("FreeRoam", () => Map("FreeRoam"));
			Engine.RegisterScene("CheckPoint", () => Map("CheckPoint"));
		}

		// The player car with lights, wheels, the direction arrow and a camera that can face back.
		public static GameObject DrivenCar()
		{
			// With driven set to true, the wheels get WheelRotation and no tags; the brake lights
			// sit as children 0.8 either side of centre and 2 units behind the car.
			GameObject car = Car("PlayerCar", Vector3.zero, true);
			car.AddComponent<CarController>();
			car.AddComponent<CarUserControl>();
			car.AddComponent<BrakeLights>();
			car.AddComponent<ForcedReset>();
			Obj("LBrakeLight", -0.8f, 0.6f, -2, car.transform, "LBrakeLight");
			Obj("RBrakeLight", 0.8f, 0.6f, -2, car.transform, "RBrakeLight");
			return car;
		}

		// Cameras, pages and controls that every driving scene has.
		public static void DrivingUI(GameObject car, bool stunt)
		{
			// The main camera stands free at (0, 3, -6) and InCamera points it at the car, while
			// CarCamera rides on the car and starts inactive; the switcher's array lists them in
			// that order.
			GameObject cam = Obj("Main Camera", 0, 3, -6, null, "MainCamera");
			cam.AddComponent<Camera>();
			cam.AddComponent<InCamera>().target = car.transform;
			GameObject carCam = Obj("CarCamera", 0, 2, 0, car.transform);
			carCam.AddComponent<Camera>();
			carCam.AddComponent<CarReverseCamera>();
			carCam.SetActive(false);
			Obj("CameraSwitcher").AddComponent<SimpleActivatorMenu>().objects = new[] { cam, carCam };

			// Tagged PlayAreaUI so that Map and GameManager can find it by tag; GameManager hides
			// it on pause and when a level ends.
			GameObject play = Obj("PlayArea", 0, 0, 0, null, "PlayAreaUI");
			Gui("HandBrake", 0.9f, 0.15f, 128, 128, play.transform, "HandBrake").gameObject.AddComponent<AxisTouchButton>();
			// x is 0.95 for the pause button, 0.7 for Btn_CameraSwitch and 0.8 for Btn_Resetter;
			// all three are 64 by 64 buttons at y 0.93.
			foreach (string btn in new[] { stunt ? "Btn_PauseStunt" : "Btn_Pause", "Btn_CameraSwitch", "Btn_Resetter" })
				Gui(btn, btn == "Btn_Resetter" ? 0.8f : btn == "Btn_CameraSwitch" ? 0.7f : 0.95f, 0.93f, 64, 64, play.transform);
			GameObject pause = Obj("PausePage", 0, 0, 0, null, "PausePage");
			// x follows the name's prefix: Btn_Resume gives 0.5, Btn_Retry gives 0.35 and anything
			// else 0.65, so Btn_RetryStuntStart lands at 0.35 and Btn_HomeLevel at 0.65.
			foreach (string btn in stunt ? new[] { "Btn_ResumeStunt", "Btn_RetryStuntStart", "Btn_BackToGameStunt" } : new[] { "Btn_Resume", "Btn_Retry", "Btn_HomeLevel" })
				Gui(btn, btn.StartsWith("Btn_Resume") ? 0.5f : btn.StartsWith("Btn_Retry") ? 0.35f : 0.65f, 0.6f, 128, 64, pause.transform);
			// Tagged Stunt on stunt levels, so its choice goes to LevelManager.
			GameObject controls = Obj("ControlsChange", 0, 0, 0, pause.transform, stunt ? "Stunt" : null);
			ControlsInGameChange change = controls.AddComponent<ControlsInGameChange>();
			ControlEnabled enabled = controls.AddComponent<ControlEnabled>();
			// Both scripts share the same three textures through chained assignment; the button
			// texture is mgui_btnTurn on one and mgui_btnControl on the other.
			enabled.mgui_steer = change.mgui_steer = Gui("Ctrl_Steer", 0.3f, 0.3f, 128, 128, pause.transform);
			enabled.mgui_tilt = change.mgui_tilt = Gui("Ctrl_Tilt", 0.5f, 0.3f, 128, 128, pause.transform);
			enabled.mgui_btnTurn = change.mgui_btnControl = Gui("Ctrl_Button", 0.7f, 0.3f, 128, 128, pause.transform);

			// The three control holders carry the Button, Tilt and Steer tags that
			// GameManager.Controls looks up; ControlAssign then turns on at most one of them, tilt
			// first, then steer, then buttons.
			Obj("ButtonControls", 0, 0, 0, play.transform, "Button");
			Obj("TiltControls", 0, 0, 0, play.transform, "Tilt");
			Obj("SteerControls", 0, 0, 0, play.transform, "Steer").AddComponent<SteeringGUI>().wheelTexture = Tex("SteeringWheel", 256, 256);
			Sounds();
			Obj("AchievementHandler").AddComponent<AchievementHandler>();
			Obj("ClickDetector").AddComponent<ClickDetector>();
		}

		/// <summary>
		/// Flattens the names into the name, x, y triples that Page reads, in one row at y 0.4 with
		/// x = 0.3 + 0.2 i: three buttons land at 0.3, 0.5 and 0.7, and no buttons gives an empty
		/// page.
		/// </summary>
		static UIparent ResultPage(string name, params string[] buttons)
		{
			object[] placed = new object[buttons.Length * 3];
			for (int i = 0; i < buttons.Length; i++) { placed[3 * i] = buttons[i]; placed[3 * i + 1] = 0.3f + 0.2f * i; placed[3 * i + 2] = 0.4f; }
			return Page(name, placed);
		}

		/// <summary>
		/// DrivenCar and DrivingUI run first so the PlayAreaUI lookup below finds the play area,
		/// and so the car, pause page and play area exist before GameManager is added, since its
		/// Awake looks them up by tag.
		/// </summary>
		static void Map(string mode)
		{
			GameObject car = DrivenCar();
			DrivingUI(car, false);
			GameObject play = GameObject.FindGameObjectWithTag("PlayAreaUI");
			DrivenDistance distance = Text("DistanceText", 0.5f, 0.95f, play.transform).gameObject.AddComponent<DrivenDistance>();
			distance.mtext_km = distance.guiText;

			GameManager manager = Obj("GameManager").AddComponent<GameManager>();
			manager.mscript_levelWinUI = ResultPage("WinPage", "Btn_Share", "Btn_BackToGame");
			manager.mscript_levelFailUI = ResultPage("FailPage", "Btn_RetryTimer", "Btn_BackToGame");
			manager.mg_tutorial = Gui("Tutorial", 0.5f, 0.75f, 400, 100).gameObject;
			manager.mt_direction = Obj("DirectionArrow", 0, 2, 1, car.transform).transform;
			manager.mtext_timer = Text("TimerText", 0.5f, 0.88f, play.transform);

			Resources.Register("DaimondEffect", Obj("DaimondEffect"));
			for (int i = 1; i <= 3; i++) Obj("Diamond" + i, 0, 0.5f, 20 * i).AddComponent<DaimondTrig>();
			RainInScene rain = Obj("Rain").AddComponent<RainInScene>();
			rain.mf_rainTime = 20;
			Obj("RainParticles", 0, 10, 0, rain.transform);
			Obj("Sun", 0, 50, 0, null, "Light").AddComponent<Light>().intensity = 0.5f;
			Obj("RainSound", 0, 0, 0, null, "RainSound").AddComponent<AudioSource>().clip = Clip("Rain");
			Obj("AirportGate", -30, 0, 10).AddComponent<AirportGate>();
			Obj("Star", 5, 1, 5).AddComponent<RotateObj>();
			Obj("Background", 0, 0, 100).AddComponent<BackGroundLoad>();
			Gui("Logo", 0.02f, 0.02f, 128, 64, null, null, 0).gameObject.AddComponent<GuiTextureResolution>();

			// The activators share one "go to level" button and its two boards.
			Gui("PlayGame", 0.4f, 0.3f, 256, 128, null, "PlayGame", 2);
			Gui("StuntBoard", 0.3f, 0.6f, 512, 256, null, "stuntBoard");
			Gui("LevelBoard", 0.3f, 0.6f, 512, 256, null, "levelBoard");
			LevelLockManager locks = Obj("LevelLockManager").AddComponent<LevelLockManager>();
			locks.mrend_lock = new MeshRenderer[9];
			for (int i = 0; i < 9; i++) locks.mrend_lock[i] = Obj("Lock" + (i + 2), 40, 0, 10 * i).AddComponent<MeshRenderer>();
			// Checkpoint levels 3, 5, 7 and 9 and stunt levels 1, 2, 4, 6, 8 and 10 use each
			// number from 1 to 10 once; each activator stands at z equal to 10 times its number.
			foreach (int lvl in new[] { 3, 5, 7, 9 }) CheckPointLevel(lvl);
			foreach (int lvl in new[] { 1, 2, 4, 6, 8, 10 })
				Obj("StuntLvl" + lvl + "_Activator", -40, 0, 10 * lvl, null, "Stunt").AddComponent<LevelDetector>();

			// The course's markers; outside CheckPoint they are bare places to count passes.
			CheckPointManager course = Obj("CheckPointManager").AddComponent<CheckPointManager>();
			course.mg_checkPoint = new GameObject[18];
			for (int i = 0; i < 18; i++)
			{
				// Markers stand at x 60, from z 0 to 255 in steps of 15, and are named with three
				// digits (Checkpoint001 onward), so they never clash with level names such as
				// Checkpoint301; only the first starts active.
				GameObject marker = Obj((mode == "CheckPoint" ? "Checkpoint" : "CourseMarker") + (i + 1).ToString("000"), 60, 0, 15 * i);
				if (mode == "CheckPoint") marker.AddComponent<CheckpointTrig>();
				marker.SetActive(i == 0);
				course.mg_checkPoint[i] = marker;
			}
			if (mode == "Traffic")
				for (int i = 1; i <= 3; i++)
				{
					GameObject traffic = Obj("TrafficCar" + i, 0, 0, 25 * i);
					traffic.AddComponent<CarAIMovementController>();
					hoMove move = traffic.AddComponent<hoMove>();
					// Car i starts at z 25 i, and its route turns 10 to the side, then 10 ahead:
					// car 1 goes (0, 0, 25), (10, 0, 25), (10, 0, 35).
					move.waypoints = new[] { new Vector3(0, 0, 25 * i), new Vector3(10, 0, 25 * i), new Vector3(10, 0, 25 * i + 10) };
					move.speed = 2;
				}
		}

		// An activator and its timed level: a start place and checkpoints N01, N02, N03.
		static void CheckPointLevel(int lvl)
		{
			// GameManager.LevelNumber reads the digits between the 13-letter CheckPointLvl prefix
			// and the underscore, so this name must keep that shape: CheckPointLvl3_Activator
			// gives 3.
			LevelDetector activator = Obj("CheckPointLvl" + lvl + "_Activator", 20, 0, 10 * lvl, null, "CheckPoint").AddComponent<LevelDetector>();
			activator.mt_levelCarPosi = Obj("Lvl" + lvl + "Start", 100 + 50 * lvl, 0, 0).transform;
			GameObject level = Obj("CheckPointLvl" + lvl);
			SetLevelObjectives goals = level.AddComponent<SetLevelObjectives>();
			goals.mf_thisLevelPoints = 3;
			goals.mb_timer = true;
			// Level 3 gets 45 seconds and level 9 gets 75.
			goals.mf_setTime = 30 + 5 * lvl;
			goals.mt_startPosi = activator.mt_levelCarPosi;
			// Checkpoints are named 100 lvl + i and placed 30 apart: level 3 gets Checkpoint301 to
			// Checkpoint303 at z 30, 60 and 90.
			for (int i = 1; i <= 3; i++) Obj("Checkpoint" + (100 * lvl + i), 100 + 50 * lvl, 0, 30 * i, level.transform).AddComponent<CheckPointDetector>();
			// The level stays inactive until it is started; GameManager.LevelInfo turns its
			// CheckPointDetector children back on, and BackToGame hides the level again.
			level.SetActive(false);
			activator.mg_level = level;
		}
	}
}
