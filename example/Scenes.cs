// The scenes the host builds in code, in place of the engine's scene files: the objects the
// scripts look up, by the names and tags they use, with their inspector fields set. Textures and
// clips are blank placeholders.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// There are eleven scene names in all: these two, then Traffic, FreeRoam and CheckPoint,
		/// then StuntScene01 to StuntScene06.
		/// </summary>
		public static void Register()
		{
			Engine.RegisterScene("MainMenu", MainMenu);
			Engine.RegisterScene("LoadingScene", LoadingScene);
			RegisterDriving();
			RegisterStunts();
		}

		/// <summary>
		/// The tag is set only when one is given; parent is set before localPosition, so the
		/// coordinates are relative to the parent, or world coordinates when it is null:
		/// CarCamera's (0, 2, 0) is 2 above the car.
		/// </summary>
		public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = null)
		{
			GameObject go = new GameObject(name);
			if (tag != null) go.tag = tag;
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		/// <summary>
		/// A blank texture of the given size; its name is what Show reports.
		/// </summary>
		public static Texture2D Tex(string name, int w = 128, int h = 128)
		{
			Texture2D t = new Texture2D(w, h);
			t.name = name;
			return t;
		}

		public static AudioClip Clip(string name)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			return c;
		}

		// A GUI texture centred on (x, y), a fraction of the screen; z orders overlaps.
		public static GUITexture Gui(string name, float x, float y, int w = 128, int h = 64, Transform parent = null, string tag = null, float z = 1)
		{
			// x and y become the position and z its depth, which ClickDetector uses to pick the
			// frontmost texture, higher z winning: the default 1 sits over Logo and LoadingScreen
			// at 0 and under Finger at 3.
			GUITexture g = Obj(name, x, y, z, parent, tag).AddComponent<GUITexture>();
			g.texture = Tex(name, w, h);
			// The inset centres the texture on that point: 128 by 64 gives (-64, -32, 128, 64).
			g.pixelInset = new Rect(-w / 2f, -h / 2f, w, h);
			return g;
		}

		public static GUIText Text(string name, float x, float y, Transform parent = null)
		{
			// Texts get z 2, in front of textures at the default depth of 1.
			return Obj(name, x, y, 2, parent).AddComponent<GUIText>();
		}

		// A UI page: its buttons, each with a MoveUIBase, under a UIparent.
		public static UIparent Page(string name, params object[] buttons)
		{
			GameObject page = Obj(name);
			// Buttons come as name, x, y triples, and a trailing incomplete triple is ignored; the
			// casts need a string and two floats, so an int such as 0 in place of 0f would throw
			// on unboxing.
			for (int i = 0; i + 2 < buttons.Length; i += 3)
				Gui((string)buttons[i], (float)buttons[i + 1], (float)buttons[i + 2], 128, 64, page.transform).gameObject.AddComponent<MoveUIBase>();
			return page.AddComponent<UIparent>();
		}

		public static SoundsManager Sounds()
		{
			SoundsManager s = Obj("SoundsManager").AddComponent<SoundsManager>();
			s._hitSound = Clip("HitSound"); s._diamond = Clip("DiamondSound"); s._checkPoint = Clip("CheckPointSound");
			s._levelWin = Clip("LevelWinSound"); s._levelFail = Clip("LevelFailSound"); s._afterStart = Clip("AfterStartSound");
			return s;
		}

		// The player car: body, wheels and the scripts the scene needs on it.
		public static GameObject Car(string name, Vector3 posi, bool driven)
		{
			// The root is tagged Player with a Rigidbody of mass 1000; its PlayerBody child
			// carries the tag and Collider that Player.Contact looks up.
			GameObject car = Obj(name, posi.x, posi.y, posi.z, null, "Player");
			car.AddComponent<Rigidbody>().mass = 1000;
			Obj("PlayerBody", 0, 0.5f, 0, car.transform, "PlayerBody").AddComponent<Collider>();
			string[] wheels = { "BackLeft", "BackRight", "FrontLeft", "FrontRight" };
			for (int i = 0; i < 4; i++)
			{
				// Even i go on the left at x -1, and the first two go at the back at z -1.5:
				// BackLeft is at (-1, 0.3, -1.5) and FrontRight at (1, 0.3, 1.5). Only undriven
				// wheels are tagged with their position and get Wheel.
				GameObject wheel = Obj("Wheel" + wheels[i], i % 2 == 0 ? -1 : 1, 0.3f, i < 2 ? -1.5f : 1.5f, car.transform, driven ? null : wheels[i]);
				if (driven) wheel.AddComponent<WheelRotation>(); else wheel.AddComponent<Wheel>();
			}
			return car;
		}

		static void MainMenu()
		{
			GameObject car = Car("IntroCar", new Vector3(0, 0, -2), false);
			Obj("IntroCarStop", 0, 0, 0).AddComponent<IntroCarStop>();

			GameObject cam = Obj("Main Camera", 0, 3, -12, null, "MainCamera");
			cam.AddComponent<Camera>();
			InCamera follow = cam.AddComponent<InCamera>();
			follow.target = car.transform;
			// The follow script starts disabled and is handed to ShowCarIntro as mscript_cam.
			follow.enabled = false;
			ShowCarIntro intro = cam.AddComponent<ShowCarIntro>();
			intro.mt_car = car.transform;
			// CameraStart and CameraDummy both begin at the camera's own start, (0, 3, -12).
			intro.mt_iniCam = Obj("CameraStart", 0, 3, -12).transform;
			intro.mt_settingsLook = Obj("SettingsLook", 12, 2, 0).transform;
			intro.mt_storeLook = Obj("StoreLook", -12, 2, 0).transform;
			intro.mt_GameModeLook = Obj("GameModeLook", 0, 2, 15).transform;
			intro.mt_CarSelectionLook = Obj("CarSelectionLook", 0, 1, 5).transform;
			intro.mt_dummy = Obj("CameraDummy", 0, 3, -12).transform;
			intro.mscript_cam = follow;
			string[] paths = { "CamSettings", "CamStore", "CamGameMode", "CamCarSelection" };
			float[] side = { 8, -8, 0, 2 };
			for (int i = 0; i < 4; i++)
			{
				iTweenPath path = Obj(paths[i]).AddComponent<iTweenPath>();
				path.pathName = paths[i];
				// Each path runs from halfway out at z -8 to its side offset at z -4 + 3 i:
				// CamSettings goes from (4, 3, -8) to (8, 3, -4), and CamCarSelection from (1, 3,
				// -8) to (2, 3, 5).
				path.nodes = new[] { new Vector3(side[i] / 2, 3, -8), new Vector3(side[i], 3, -4 + 3 * i) };
			}

			MenuHandler menu = Obj("MenuHandler").AddComponent<MenuHandler>();
			menu.ms_introUI = Page("IntroPage", "Btn_Start", 0.5f, 0.5f, "Btn_SignIn", 0.1f, 0.9f, "Btn_Leaderboard", 0.2f, 0.9f, "Btn_Achievement", 0.3f, 0.9f);
			// OptionPage has no buttons.
			menu.ms_optionUI = Page("OptionPage");
			menu.ms_settingsUI = Page("SettingsPage", "Btn_About", 0.5f, 0.6f, "Btn_Sound", 0.5f, 0.45f, "Btn_HomeMenu", 0.1f, 0.1f);
			menu.ms_storeUI = Page("StorePage", "Btn_Ads", 0.3f, 0.6f, "Btn_Cars", 0.5f, 0.6f, "Btn_Levels", 0.7f, 0.6f, "Btn_PromoCode", 0.5f, 0.4f, "Btn_HomeMenu", 0.1f, 0.1f);
			menu.ms_gameModeUI = Page("GameModePage", "Btn_Traffic", 0.3f, 0.5f, "Btn_FreeMode", 0.5f, 0.5f, "Btn_CheckPoint", 0.7f, 0.5f, "Btn_BackGM", 0.1f, 0.1f);
			menu.ms_carSelectUI = Page("CarSelectPage", "Btn_Drive", 0.85f, 0.1f, "Btn_BackCS", 0.1f, 0.1f, "Btn_UnlockCars", 0.5f, 0.1f);
			// These buttons are found among the pages' direct children by name, so the names must
			// match those passed to Page.
			menu.mscript_RemoveAds = Named(menu.ms_storeUI, "Btn_Ads").AddComponent<BtnEffect>();
			menu.mscript_UnlockCars = Named(menu.ms_carSelectUI, "Btn_UnlockCars").AddComponent<BtnEffect>();
			menu.btn_signIn = Named(menu.ms_introUI, "Btn_SignIn").guiTexture;
			menu.mtex_signIn = Tex("SignIn"); menu.mtex_signOut = Tex("SignOut");

			// The option slider sits low; its buttons come on screen when it slides up to y 0.
			menu.mgui_slider = Gui("Slider", 0.9f, -0.282f, 150, 400, null, null, 0);
			menu.mtex_slider = Tex("SliderOpen"); menu.mtex_sliderBtn = Tex("SliderClosed");
			// The slider starts by showing its closed texture.
			menu.mgui_slider.texture = menu.mtex_sliderBtn;
			menu.mg_slider = menu.mgui_slider.gameObject;
			Transform slider = menu.mg_slider.transform;
			menu.btn_slideUp = Gui("Btn_slideUp", 0, 0.3f, 64, 64, slider).gameObject;
			// Both slide buttons share one place on the slider; as its children they move with it.
			menu.btn_slideDown = Gui("Btn_slideDown", 0, 0.3f, 64, 64, slider).gameObject;
			menu.btn_Setting = Gui("Btn_Settings", 0, 0.22f, 128, 48, slider);
			menu.btn_store = Gui("Btn_Store", 0, 0.14f, 128, 48, slider);
			menu.btn_MoreGame = Gui("Btn_MoreGames", 0, 0.06f, 128, 48, slider);

			// The cars' buttons ride on the vehicle slider, which follows drags.
			menu.mg_vehicleSlider = Obj("VehicleSlider", 0, 0.25f, 0);
			SwipeScript swipe = menu.mg_vehicleSlider.AddComponent<SwipeScript>();
			swipe._min = 0; swipe._max = 0.3f;
			// Btn_Car01 to Btn_Car10 sit 0.1 apart at x = 0.05 (2 i - 1), from 0.05 to 0.95, on
			// the vehicle slider.
			for (int i = 1; i <= 10; i++) Gui("Btn_Car" + i.ToString("00"), 0.05f * (2 * i - 1), 0, 100, 80, menu.mg_vehicleSlider.transform);
			menu.mgui_finger = Gui("Finger", 0.5f, 0.3f, 64, 64, null, null, 3);
			GuiTextureAnimation finger = menu.mgui_finger.gameObject.AddComponent<GuiTextureAnimation>();
			finger._target = finger.gameObject; finger.loopAnim = true;
			finger._loading = new Texture[] { Tex("Finger1"), Tex("Finger2"), Tex("Finger3") };

			GUIText km = Text("KmText", 0.9f, 0.92f);
			km.gameObject.AddComponent<DisplayDrivenDistance>();
			menu.mg_kmText = km.gameObject;
			UnlockText unlock = Text("LockText", 0.575f, 0.87f).gameObject.AddComponent<UnlockText>();
			unlock._levelDescription = unlock.guiText;
			menu.mg_lockText = unlock.gameObject;

			CarDisplay display = Obj("CarDisplay").AddComponent<CarDisplay>();
			display.mg_carArray = new GameObject[10];
			// All ten models share the spot (0, 0, 5) and start inactive, as does the platform.
			for (int i = 0; i < 10; i++) { display.mg_carArray[i] = Obj("Car" + (i + 1).ToString("00"), 0, 0, 5); display.mg_carArray[i].SetActive(false); }
			display.mt_platform = Obj("Platform", 0, -0.1f, 5).transform;
			display.mt_platform.gameObject.SetActive(false);

			Credits credits = Obj("Credits").AddComponent<Credits>();
			credits.mg_settings = menu.ms_settingsUI.gameObject;
			GUITexture about = Gui("About", 0.5f, 0.5f, 600, 400, null, null, 0.5f);
			// The about panel starts fully transparent, at depth 0.5, under textures at the
			// default depth.
			about.color.a = 0;
			credits.mg_about = about.gameObject;

			SoundControl sound = Named(menu.ms_settingsUI, "Btn_Sound").AddComponent<SoundControl>();
			sound.Btn_Sound = sound.guiTexture;
			sound.Sound_On_Texture = Tex("SoundOn"); sound.Sound_Off_Texture = Tex("SoundOff");

			Obj("LockCheck").AddComponent<LockCheck>();
			Obj("AchievementHandler").AddComponent<AchievementHandler>();
			Sounds();
			Obj("ClickDetector").AddComponent<ClickDetector>();
			Obj("Background", 0, 0, 20).AddComponent<BackGroundLoad>();
			Gui("Logo", 0.02f, 0.8f, 256, 128, null, null, 0).gameObject.AddComponent<GuiTextureResolution>();
		}

		/// <summary>
		/// Searches direct children only; the first match wins, and the result is null when there
		/// is none.
		/// </summary>
		public static GameObject Named(Component root, string name)
		{
			foreach (Transform child in root.transform)
				if (child.name == name) return child.gameObject;
			return null;
		}

		static void LoadingScene()
		{
			// The loading screen fills the 1280 by 800 screen at depth 0, and LoadingScene and
			// LoadGame both get this same texture.
			GUITexture screen = Gui("LoadingScreen", 0, 0, 1280, 800, null, null, 0);
			screen.gameObject.AddComponent<LoadingScene>()._loadingScreen = screen;
			LoadGame load = screen.gameObject.AddComponent<LoadGame>();
			load.LoadingScreen = screen;
			load.Text_Per = Text("Percentage", 0.5f, 0.1f);
			load.progressBar = Gui("ProgressBar", 0.5f, 0.05f, 600, 20);
			load.mf_load = 0.3f;
		}
	}
}
