using UnityEngine;
using System.Collections;

public class ShowCarIntro : MonoBehaviour {

	/// <summary>
	/// Only the first enabled instance becomes the static reference; disabling any instance clears
	/// it, even one that never claimed it.
	/// </summary>
	public static ShowCarIntro mscript_camControl;
	public Transform mt_car; //The vehicle transform
	public Transform mt_iniCam; //The initial cameras position
	public Transform mt_settingsLook; //The position that the cam will look at in the settings page
	public Transform mt_storeLook; //The position that the cam will look at in the store page
	public Transform mt_GameModeLook; //The position that the cam will look at in the GM page
	public Transform mt_CarSelectionLook; //The position that the cam will look at in the car selection page
	bool mb_introDisplay;
	bool mb_rotateArnd;
	bool mb_lookSettings;
	bool mb_lookStore;
	bool mb_lookGM;
	bool mb_lookCS;
	bool mb_iniCamPosi; //This bool is used to make sure it goes back to its initial position once the page is left

	public InCamera mscript_cam; //speed reference
	public Transform mt_dummy; //Use for the quaket, and speed of camera

	
	void OnEnable () {
		if(mscript_camControl == null)
		{
			mscript_camControl = this;
		}
	}
	void OnDisable () {
		if(mscript_camControl != null) 
		{
			mscript_camControl = null;
		}
	}
	
	/// <summary>
	/// Start runs a fixed sequence: after 2 seconds the camera looks at the car, then 2 seconds
	/// later the menu opens and revolving begins.
	/// </summary>
	void Start () {

		StaticVariables.sv_cameraInPosi = true; //This variable is used if we say to callmenu once the camera is in position
		MenuHandler.mscript_menu.CarSelectionTextNo();
		StartCoroutine(CameraIn(2f));
	}
	
	void Update () {

		//This makes sure that we revolve around the car when we need it to without it looking static
		if(mb_rotateArnd)
		{
			// Orbits the car at 15 degrees per second; revolving takes priority over returning to
			// the initial position.
			transform.RotateAround(mt_car.position, -Vector3.up,  15 * Time.deltaTime);
		}
		else if(mb_iniCamPosi)
		{
			//If we need to get back to the initial position
			transform.position = Vector3.Lerp( transform.position, mt_iniCam.position, Time.deltaTime * 1.25f);
		}
		
		// Only one look target applies per frame, in this order, so a lower flag left true has no
		// effect until every flag above it is cleared.
		if(mb_introDisplay) //When you startup the app it will look at the vehicle
		{
			//The quaket that makes the cameras look at the vehicle
			Quaternion cam_rot = Quaternion.LookRotation(mt_car.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, cam_rot, Time.deltaTime * 5.0f);
		}
		else if(mb_lookSettings)
		{
			//The quaket that makes the cameras look at the settings position
			Quaternion cam_rot = Quaternion.LookRotation(mt_settingsLook.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, cam_rot, Time.deltaTime * 2.0f);
		}
		else if(mb_lookStore)
		{
			//The quaket that makes the cameras look at the store position
			Quaternion cam_rot = Quaternion.LookRotation(mt_storeLook.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, cam_rot, Time.deltaTime * 2.0f);
		}
		else if(mb_lookGM)
		{
			//The quaket that makes the cameras look at the game mode position
			Quaternion cam_rot = Quaternion.LookRotation(mt_GameModeLook.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, cam_rot, Time.deltaTime * 2.0f);
		}
		else if(mb_lookCS)
		{
			//The quaket that makes the cameras look at the car selection position
			Quaternion cam_rot = Quaternion.LookRotation(mt_CarSelectionLook.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, cam_rot, Time.deltaTime * 2.0f);
		}
	}
	public void MenuUI()
	{
		MenuHandler.mscript_menu.IntroUI();
	}
	public void SettingsUI()
	{
		MenuHandler.mscript_menu.SettingsPage();
	}
	public void StoreUI()
	{
		MenuHandler.mscript_menu.StorePage();
	}
	public void GameModeUI()
	{
		MenuHandler.mscript_menu.GameMode();
	}
	public void CarSelectionUI()
	{
		MenuHandler.mscript_menu.CarSelection();
	}
	/// <summary>
	/// The look flags are not cleared here, so another page's flag can still be set; LookAtCar
	/// clears them all before a new page is chosen.
	/// </summary>
	public void SettingsCam()
	{
		mb_rotateArnd = false;
		mb_introDisplay = false;
		mb_lookSettings = true;
		mb_iniCamPosi = false;
		MenuHandler.mscript_menu.RemoveOptionBtn();
		// iTween calls SettingsUI by name on this object when the path ends, so the page shows
		// only once the camera arrives.
		iTween.MoveTo(gameObject,iTween.Hash( "Name", "CameraSettings", "Path",iTweenPath.GetPath("CamSettings"),  "time",2, "delay",0, 
		"easetype",iTween.EaseType.easeOutSine, "OnComplete", "SettingsUI", "OnCompleteTarget", gameObject));
	}
	public void StoreCam()
	{
		mb_rotateArnd = false;
		mb_introDisplay = false;
		mb_lookStore = true;
		mb_iniCamPosi = false;
		MenuHandler.mscript_menu.RemoveOptionBtn();
		iTween.MoveTo(gameObject,iTween.Hash( "Name", "CameraStore", "Path",iTweenPath.GetPath("CamStore"),  "time",2, "delay",0, 
		"easetype",iTween.EaseType.easeOutSine, "OnComplete", "StoreUI", "OnCompleteTarget", gameObject));
	}
	public void GameModeCam()
	{
		mscript_cam.enabled = false; //shuts down speed bar
		mb_rotateArnd = false;
		mb_introDisplay = false;
		// The car selection look is cleared because it ranks below game mode in Update and would
		// otherwise remain set.
		mb_lookCS = false;
		mb_lookGM = true;
		mb_iniCamPosi = false;
		MenuHandler.mscript_menu.RemoveOptionBtn();
		MenuHandler.mscript_menu.VehicleInVisible();
		MenuHandler.mscript_menu.CarSelectionTextNo();
		iTween.MoveTo(gameObject,iTween.Hash( "Name", "CameraGameMode", "Path",iTweenPath.GetPath("CamGameMode"),  "time",2, "delay",0, 
		"easetype",iTween.EaseType.easeOutSine, "OnComplete", "GameModeUI", "OnCompleteTarget", gameObject));
	}
	/// <summary>
	/// Reached from the game mode page; revolving and intro flags are assumed already off from
	/// GameModeCam.
	/// </summary>
	public void CarSelection()
	{
		mb_lookGM = false;
		mb_lookCS = true;
		mb_iniCamPosi = false;
		iTween.MoveTo(gameObject,iTween.Hash( "Name", "CameraCarSelection", "Path",iTweenPath.GetPath("CamCarSelection"),  "time",2, "delay",0, 
		"easetype",iTween.EaseType.easeOutSine, "OnComplete", "CarSelectionUI", "OnCompleteTarget", gameObject));
	}
	public void LookAtCar()
	{
		//Looks at vehicle
		mb_lookStore = false;
		mb_lookSettings = false;
		mb_lookGM = false;
		mb_lookCS = false;
		mb_introDisplay = true;
		mb_iniCamPosi = true;
	}
	public void RevolveNow()
	{
		//Makes the camera revolve around the vehicle
		mb_iniCamPosi = false;
		mb_rotateArnd = true;
	}
	public void RevolveIntro()
	{
		//Called in IntroCam the moment the cam has completed its tween, the camera starts to look around and show the vehicle
		MenuUI();
		StartCoroutine(RotateDelay(1.5f));
	}
	public void IntroCam()
	{
		//Camera heads towards its initial position
		LookAtCar();

		// The dummy is tweened rather than the camera; the camera itself is returned by the
		// mb_iniCamPosi lerp in Update.
		iTween.MoveTo(mt_dummy.gameObject,iTween.Hash( "x", mt_iniCam.position.x, "y", mt_iniCam.position.y, "z", mt_iniCam.position.z, "time",2, "delay",0, 
		"easetype",iTween.EaseType.easeOutCirc, "OnComplete", "RevolveIntro", "OnCompleteTarget", gameObject));
	}
	public void MoveCameraFront()
	{
		//Camera heads towards its initial position
		iTween.MoveTo(mt_dummy.gameObject,iTween.Hash( "x", mt_iniCam.position.x, "y", mt_iniCam.position.y, "z", mt_iniCam.position.z, "time",0, "delay",0, 
		"easetype",iTween.EaseType.easeOutSine, "OnComplete", "RevolveIntro", "OnCompleteTarget", gameObject));
	}
	private IEnumerator CallMenu(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		RevolveIntro();
	}
	private IEnumerator CameraIn(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mscript_cam.enabled = true;
		mb_introDisplay = true;
		StartCoroutine(CallMenu(2f));
	}
	private IEnumerator RotateDelay(float _delay)
	{
		// The InCamera script stays off and the camera drifts back to the initial position for the
		// delay before orbiting begins.
		mscript_cam.enabled = false;
		mb_iniCamPosi = true;
		yield return new WaitForSeconds(_delay);
		RevolveNow();
	}
}
