/*
 * Runs the main menu scene. It switches between the intro, settings, store, game-mode and
 * car-select panels by calling MoveInGUI and MoveOutGUI on UIparent objects, and slides an options
 * drawer with iTween. The drawer works as a cycle: OptionIn tweens the slider up, and its
 * completion callback SliderBtnDown shows the settings, store and more-game buttons; OptionOut
 * hides them and tweens back down, ending in SliderBtnUp. Opening car selection resets the choice
 * to "Car01" and reveals the vehicle slider after a delay. StartGame loads the loading scene only
 * for the default car or a car whose PlayerPrefs flag is 1, with the selected car and mode read
 * from StaticVariables.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;

public class MenuHandler : MonoBehaviour
{
	/// <summary>
	/// Static handle set by the first instance to be enabled and set back to null in OnDisable, so
	/// other scripts can reach the menu directly.
	/// </summary>
	public static MenuHandler 	mscript_menu;
	
	public UIparent 			ms_introUI;
	public UIparent 			ms_optionUI;
	public UIparent 			ms_settingsUI;
	public UIparent 			ms_storeUI;
	public UIparent 			ms_gameModeUI;
	public UIparent 			ms_carSelectUI;

	public GameObject 			mg_slider; 
	public GameObject 			btn_slideUp;
	public GameObject 			btn_slideDown;

	public GameObject 			mg_vehicleSlider;
	public GameObject 			mg_kmText;
	public GameObject 			mg_lockText;
	
	public GUITexture 			btn_Setting; 
	public GUITexture 			btn_store; 
	public GUITexture 			btn_MoreGame;
	public GUITexture			mgui_slider;
	public GUITexture			mgui_finger;
	public GUITexture			btn_signIn;
	
	public Texture 				mtex_slider;
	public Texture 				mtex_sliderBtn;
	public Texture				mtex_signOut;
	public Texture 				mtex_signIn;
	
	public BtnEffect			mscript_RemoveAds;
	public BtnEffect			mscript_UnlockCars;
	
	/// <summary>
	/// Start fills these and CarSelection writes them back into the text transforms. GUITexture and
	/// GUIText positions are in viewport space, and z orders the layers.
	/// </summary>
	Vector3						mv_kmtext;
	Vector3						mv_lockText;
	
	/// <summary>
	/// Becomes true after the first CheckGoogleSignedIn, so IntroUI asks Play Games for the sign-in
	/// state only once.
	/// </summary>
	bool 						mb_signedInCheck;
	
	void OnEnable()
	{
		if ( mscript_menu == null )
			mscript_menu = this;	
	}
	
	void OnDisable()
	{
		if ( mscript_menu != null)
			mscript_menu = null;
	}
	
	void Awake()
	{
		
	}
	void Start () 
	{
		mb_signedInCheck = false;
		// A zero-time fade makes both car texts transparent at once; they appear again only
		// through CarSelecttionTextShow.
		CarSelectionTextNo();
		
		mv_kmtext = new Vector3( 0.9f, 0.92f, 5f);
		mv_lockText = new Vector3( 0.575f, 0.87f, 5f);
		
		// Both arrow buttons start hidden because SliderBtnUp and SliderBtnDown toggle them, so
		// the first callback makes its arrow visible.
		btn_slideDown.guiTexture.enabled = false;
		btn_slideUp.guiTexture.enabled = false;
		mg_vehicleSlider.SetActive(false);
		
		btn_Setting.enabled = false;
		btn_MoreGame.enabled = false;
		btn_store.enabled = false;
		
		// If no control scheme is set, button control becomes the default, so exactly one scheme
		// is active.
		if ( !StaticVariables.sv_btnController && !StaticVariables.sv_tiltControl && !StaticVariables.sv_steeringControl )
		{
			StaticVariables.sv_btnController = true;
		}
		IntegerAdsManager.Instance.ShowPopupAd(GameState.MENU);
		IntegerAdsManager.Instance.ShowAd(GameState.MENU);
	}
	
	void Update()
	{
	}
	
	public void IntroUI()
	{
		ms_settingsUI.MoveOutGUI();
		ms_storeUI.MoveOutGUI();
		ms_gameModeUI.MoveOutGUI();
		ms_introUI.MoveInGUI();
		
		mscript_RemoveAds.BtnEffectOn();
		
		ShowCarIntro.mscript_camControl.LookAtCar();
		
		SliderBtnUp();
	
		if ( !mb_signedInCheck )
			CheckGoogleSignedIn();
	}
	
	public void OptionIn()
	{
		btn_slideUp.guiTexture.enabled = false;
		
		// Moves the slider to y 0 over one second; when the tween ends, iTween calls SliderBtnDown
		// on this object.
		iTween.MoveTo( mg_slider.gameObject, iTween.Hash( "y", 0, "Delay", 0, "time", 1, "easetype", iTween.EaseType.easeInOutSine, "OnComplete","SliderBtnDown",
		                                       			"OnCOmpleteTarget", this.gameObject));
	}
	
	public void SliderBtnDown()
	{
		// This toggles instead of setting: each completed tween flips the arrow, so two calls in a
		// row leave it hidden.
		if ( btn_slideDown.guiTexture.enabled  )
			btn_slideDown.guiTexture.enabled = false;
		else
			btn_slideDown.guiTexture.enabled = true;
	 	
		mgui_slider.texture = mtex_slider;
		
		btn_Setting.enabled = true;
		btn_MoreGame.enabled = true;
		btn_store.enabled = true;
	}
	
	public void OptionOut()
	{
		print("Out");
		mgui_slider.texture = mtex_sliderBtn;
		
		btn_Setting.enabled = false;
		btn_MoreGame.enabled = false;
		btn_store.enabled = false;
		
		btn_slideDown.guiTexture.enabled = false;
		
		// y -0.282 is the collapsed drawer position; the tween ends by calling SliderBtnUp.
		iTween.MoveTo( mg_slider.gameObject, iTween.Hash( "y", -0.282, "Delay", 0, "time", 1, "easetype", iTween.EaseType.easeInOutSine, "OnComplete","SliderBtnUp",
		                                       "OnCOmpleteTarget", this.gameObject));
	}
	
	public void SliderBtnUp()
	{	
		mscript_RemoveAds.BtnEffectOn();
		
		// This toggle works the same way as in SliderBtnDown.
		if ( btn_slideUp.guiTexture.enabled  )
			btn_slideUp.guiTexture.enabled = false;
		else
			btn_slideUp.guiTexture.enabled = true;
	}
	
	public void SettingsPage()
	{
		mscript_RemoveAds.BtnEffectOff();
		// The panel swap runs 0.05 s later in a coroutine, after the remove-ads effect has been
		// turned off.
		StartCoroutine( SettingsDelay( 0.05f ) );

	}
	
	IEnumerator SettingsDelay( float _delay )
	{
		yield return new WaitForSeconds( _delay );
		
		ms_introUI.MoveOutGUI();
		ms_settingsUI.MoveInGUI();
	}

	public void StorePage()
	{
		mscript_RemoveAds.BtnEffectOff();
		StartCoroutine( StoreDelay( 0.05f ) );
	}

	IEnumerator StoreDelay( float _delay )
	{
		yield return new WaitForSeconds( _delay );

		ms_introUI.MoveOutGUI();
		ms_storeUI.MoveInGUI();
	}

	/// <summary>
	/// RemoveUI calls this by name through Invoke with a 0.18 s delay.
	/// </summary>
	void RemoveSlider()
	{
		ms_introUI.MoveOutGUI();
	}
	
	public void GameMode()
	{
		AudioSource.PlayClipAtPoint(SoundsManager._instance._afterStart, Vector3.zero);
		
		mscript_RemoveAds.BtnEffectOff();
		mscript_UnlockCars.BtnEffectOff();
		
		btn_slideUp.guiTexture.enabled = false;
		
		ms_gameModeUI.MoveInGUI();
		ms_carSelectUI.MoveOutGUI();
	}
	
	public void CarSelection()
	{
		mg_kmText.transform.position = mv_kmtext;
		mg_lockText.transform.position = mv_lockText;
		
		ms_gameModeUI.MoveOutGUI();
		ms_carSelectUI.MoveInGUI();
		
		// The finger hint fades to transparent over 0.5 s, starting 2 s after car select opens.
		iTween.FadeTo ( mgui_finger.gameObject, iTween.Hash( "alpha", 0, "time", 0.5f, "delay", 2f ) );
		
		// Each time car select opens, the selection resets to the first car at index 0, so
		// StartGame succeeds unless the player picks a locked car.
		StaticVariables.sv_carSelected = "Car01";
		StaticVariables.sv_carSelectedNumber = 0;
		StartCoroutine( VehicleVisible(1.0f) );
	}
	
	/// <summary>
	/// Page codes: 0 hides the down arrow and closes the intro after 0.18 s, 1 closes settings,
	/// credits and store, 2 closes game mode, and 3 closes car select. Any other value does
	/// nothing.
	/// </summary>
	public void RemoveUI( int _page )
	{
		if ( _page == 0 ) 
		{
			btn_slideDown.guiTexture.enabled = false;
			Invoke( "RemoveSlider", 0.18f );
		}
		
		if ( _page == 1 ) 
		{
			ms_settingsUI.MoveOutGUI();
			Credits.mscript_abt.RemoveCredits();
			ms_storeUI.MoveOutGUI();
		}
		
		if ( _page == 2 ) 
			ms_gameModeUI.MoveOutGUI();
		if ( _page == 3 ) 
			ms_carSelectUI.MoveOutGUI();
	}

	/// <summary>
	/// After the delay, this turns the unlock-cars effect back on, shows the vehicle slider and
	/// fades the car texts in.
	/// </summary>
	IEnumerator VehicleVisible( float _delay )
	{
		yield return new WaitForSeconds( _delay );
		
		mscript_UnlockCars.BtnEffectOn();
		
		mg_vehicleSlider.SetActive(true);
		
		CarSelecttionTextShow();
	}
	
	public void VehicleInVisible()
	{
		mg_vehicleSlider.SetActive(false);
	}
	
	public void CarSelecttionTextShow()
	{
		iTween.FadeTo ( mg_kmText.gameObject, iTween.Hash( "alpha", 1, "time", 0.5, "delay", 0 ) );
		iTween.FadeTo ( mg_lockText.gameObject, iTween.Hash( "alpha", 1, "time", 0.5, "delay", 0 ) );
	}
	
	public void CarSelectionTextNo()
	{
		iTween.FadeTo ( mg_kmText.gameObject, iTween.Hash( "alpha", 0, "time", 0, "delay", 0 ) );
		iTween.FadeTo ( mg_lockText.gameObject, iTween.Hash( "alpha", 0, "time", 0, "delay", 0 ) );
	}
	
	public void StopRemoveAdsAnimation()
	{
		mscript_RemoveAds.BtnEffectOff();
	}
	
	public void StopCarUnlockAnimation()
	{
		mscript_UnlockCars.BtnEffectOff();
	}
	
	public void RemoveOptionBtn()
	{
		btn_Setting.enabled = false;
		btn_MoreGame.enabled = false;
		btn_store.enabled = false;
		
		mgui_slider.texture = mtex_sliderBtn;
	}
	
	public void StartGame()
	{
		// A null selection or "Car01" always loads. Every other listed car needs its own
		// PlayerPrefs flag to equal 1; a locked or unlisted name returns without loading. For
		// example, "Car03" with prefs_v3 at 0 stays on the menu.
		if ( StaticVariables.sv_carSelected == null || StaticVariables.sv_carSelected == "Car01" )
		{
			StaticVariables.sv_carSelected = "Car01";
		
			// The selected game mode is copied into sv_LoadScene just before "LoadingScene" is
			// loaded.
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}
		else if ( StaticVariables.sv_carSelected == "Car02" && PlayerPrefs.GetInt ( GameSaveData.prefs_v2 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}
		
		else if ( StaticVariables.sv_carSelected == "Car03" && PlayerPrefs.GetInt ( GameSaveData.prefs_v3 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}
		
		else if ( StaticVariables.sv_carSelected == "FastCar" && PlayerPrefs.GetInt ( GameSaveData.prefs_v4 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}

		else if ( StaticVariables.sv_carSelected == "BlackSUV" && PlayerPrefs.GetInt ( GameSaveData.prefs_v5 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}

		else if ( StaticVariables.sv_carSelected == "RedSUV" && PlayerPrefs.GetInt ( GameSaveData.prefs_v6 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}

		else if ( StaticVariables.sv_carSelected == "GreenJeep" && PlayerPrefs.GetInt ( GameSaveData.prefs_v7 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}

		else if ( StaticVariables.sv_carSelected == "RedJeep" && PlayerPrefs.GetInt ( GameSaveData.prefs_v8 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}

		else if ( StaticVariables.sv_carSelected == "BlueJeep" && PlayerPrefs.GetInt ( GameSaveData.prefs_v9 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}

		else if ( StaticVariables.sv_carSelected == "ArmyJeep" && PlayerPrefs.GetInt ( GameSaveData.prefs_v10 ) == 1 )
		{
			StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
			Application.LoadLevel("LoadingScene");
		}
	}

	public void CallPlayerPrefs ()
	{
		Debug.Log ("U have entered PROMOCODE");
		// Sets every car flag from v1 to v10 to 1, which opens every StartGame branch, and sets
		// both unlocked counts to 10.
		PlayerPrefs.SetInt ( GameSaveData.prefs_v1, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v2, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v3, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v4, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v5, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v6, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v7, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v8, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v9, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_v10, 1 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_unlockedLevels, 10 );
		PlayerPrefs.SetInt ( GameSaveData.prefs_unlockedCars, 10 );
	}
	
	public void GoogleSignedOut()
	{
		// The button shows the action now available: the sign-in texture while the player is
		// signed out.
		btn_signIn.texture = mtex_signIn;
	}
	
	public void GoogleSignedIn()
	{
		btn_signIn.texture = mtex_signOut;
	}
	
	public void CheckGoogleSignedIn()
	{
		// The flag is set before the query, so later IntroUI calls skip this check whatever the
		// result. When the player is signed in, the button shows the sign-out texture.
		mb_signedInCheck = true;
		if ( PlayGameServices.isSignedIn() )
			btn_signIn.texture = mtex_signOut;
		else
			btn_signIn.texture = mtex_signIn;
	}
}
