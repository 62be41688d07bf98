using UnityEngine;

//we grab our buttons/GUI
//we detect when the player is in this trigger
//if the have entered the trigger then we show the option to select a level
//the button "Go to Level" will load the level that is named according to this level
//the "Go To Level" button only appears when the player has entered the trigger
//if the player pressed the "Go to Level" button then we call the method to load the level
public class LevelDetector : MonoBehaviour {
	
	
	/// <summary>
	/// Spawn point for this level; its position becomes both the car's new position and the retry
	/// position when the level starts.
	/// </summary>
	public Transform mt_levelCarPosi;	
	//game objects- the car on game
	public GameObject mg_gameCar;	
	//game objects- the level on game
	public GameObject mg_level;	
	//---these are our GUI buttons and textures---
	private GUITexture mgui_playGame;
	private GUITexture mgui_stuntBoard;
	private GUITexture mgui_levelBoard;	
	private float pageWidth = 1280f;
	private float pageHeight = 800f;
	
	//this checks if the player has entered our trigger
	private bool mb_entered; 
	
	//these are our bools that check if the levels are stunts
	private bool mb_isStunt;
	
	//this string holds the level we are on when we click on the button to enter
	private string ms_level;

	//function that sets up our GUI back to the current resolution of our playing screeen
	void OnEnable () 
	{
		// These lookups need exactly one tagged object each in the scene, otherwise the sizing
		// calls below fail on a missing reference.
		mgui_playGame = GameObject.FindGameObjectWithTag("PlayGame").guiTexture;
		mgui_stuntBoard = GameObject.FindGameObjectWithTag("stuntBoard").guiTexture;
		mgui_levelBoard = GameObject.FindGameObjectWithTag("levelBoard").guiTexture;
		
		
		// Scaling runs before hiding, so the boards are sized correctly the first time the player
		// drives in.
		GuiTextureSizer(mgui_playGame);
		GuiTextureSizer(mgui_stuntBoard);
		GuiTextureSizer(mgui_levelBoard);
		
		// Everything starts hidden because the button and boards are only shown from
		// OnTriggerEnter.
		mgui_playGame.enabled = false;
		mgui_stuntBoard.enabled = false;
		mgui_levelBoard.enabled = false;
		
		// Only these six activator names set a scene name, so any other object tagged Stunt keeps
		// ms_level null. Stunt 3 maps to the level-4 activator, stunt 4 to level 6, and so on,
		// because stunts sit on the even unlock steps.
		if(this.gameObject.tag == "Stunt"){mb_isStunt = true;
			
			if(this.gameObject.name == "StuntLvl1_Activator") {ms_level = "StuntScene01";}
			else if(this.gameObject.name == "StuntLvl2_Activator"){ms_level = "StuntScene02";}
			else if(this.gameObject.name == "StuntLvl4_Activator"){ms_level = "StuntScene03";}
			else if(this.gameObject.name == "StuntLvl6_Activator"){ms_level = "StuntScene04";}
			else if(this.gameObject.name == "StuntLvl8_Activator"){ms_level = "StuntScene05";}
			else if(this.gameObject.name == "StuntLvl10_Activator"){ms_level = "StuntScene06";}
		}
		else {mb_isStunt = false;}
	}
	// Use this for initialization
	void Start ()
	{
		mb_entered = false;
		mg_gameCar = GameObject.FindGameObjectWithTag("Player").gameObject;		
	} //end of start function
	
	// Update is called once per frame
	void Update () 
	{
		
	
		//if we are using the computer debugger
		if(!StaticVariables.forMobile){
			// The click acts on release, and only while the button is visible and the player is
			// still inside this trigger.
			if(Input.GetMouseButtonUp(0))
		{
			//if the button to "play game"(GO TO LEVEL) is clicked then load that level we are currently in
			if(mgui_playGame.GetScreenRect().Contains(Input.mousePosition) && this.mgui_playGame.enabled == true && mb_entered)
			{
				// A non-stunt activator passes its own tag as the level name, so the tag has to
				// match the name the rest of the game expects.
				if(this.gameObject.tag != "Stunt")
				{
					//a non stunt level has been detected
					//so we update our static variables for level name
					//and also for level type
					StaticVariables.sv_levelName = this.gameObject.tag;
					StaticVariables.sv_levelTypeStunt = false;
					
					// The level name and type are written before LevelStart. If the unlock check
					// fails there, they stay set anyway.
					LevelStart();
				}
				
				
				else
				{
					//a stunt level has been detected
					//so we update our static variables for level name
					//and also for level type
					StaticVariables.sv_levelName = ms_level;
					// Stunt 1 skips the unlock check and goes through the loading scene, which
					// reads sv_LoadScene.
					StaticVariables.sv_levelTypeStunt =true;
					
					//-- the first stunt is always open so we load it directly
					if(this.gameObject.name == "StuntLvl1_Activator")
					{
						StaticVariables.sv_LoadScene = ms_level;
						Application.LoadLevel("LoadingScene");
					}
					else{
					
					// For every other stunt the scene is only loaded when StuntStart finds enough
					// unlocked levels.
					StuntStart();
					
					}
					
					// This also runs when StuntStart refused to load.
					Debug.Log("The Level your entering is: " + ms_level);
					
				} 
				
			}//if(mgui_playGame.GetScreenRect().Contains.....
			
		}
		}//level detector debuggin
		
		else if(Input.touchCount>0)
		{
			// Every touch is checked, so a second finger on the button also starts the level.
			for (int i = 0;i<Input.touchCount;i++)
			{
			
				// The button rect is read again for each touch because the inset can change.
				Rect scrRect = mgui_playGame.GetScreenRect();
			
				//if the button to "play game"(GO TO LEVEL) is clicked then load that level we are currently in
				if(scrRect.Contains(Input.GetTouch(i).position) 
				   && this.mgui_playGame.enabled == true 
				   && mb_entered)
				{
					
					
					
					// Acting only on TouchPhase.Began stops a held finger from firing again on
					// later frames.
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
							Debug.Log("Tag level: " + this.gameObject.tag);
						
								// This mirrors the mouse branch above, so any change there has to
								// be made here too.
								if(this.gameObject.tag != "Stunt")
								{
									//a non stunt level has been detected
									//so we update our static variables for level name
									//and also for level type
									StaticVariables.sv_levelName = this.gameObject.tag;
									StaticVariables.sv_levelTypeStunt = false;

									// This is the same path as the mouse click: the name and type
									// are set first, then the unlock check runs.
									LevelStart();
								}
								
								
								else
								{
									//a stunt level has been detected
									//so we update our static variables for level name
									//and also for level type
									StaticVariables.sv_levelName = ms_level;
									// Touch input follows the same stunt rules as the mouse path.
									StaticVariables.sv_levelTypeStunt =true;

									//-- the first stunt is always open so we load it directly
									if(this.gameObject.name == "StuntLvl1_Activator")
									{

										// Stunt 1 is always playable, so it loads with no unlock
										// check.
										StaticVariables.sv_LoadScene = ms_level;
										Application.LoadLevel("LoadingScene");

									}
									else
									{	
										// The remaining stunts depend on the saved unlock count.
										StuntStart();
									}
										Debug.Log("The Level your entering is: " + ms_level);

								} 

					}
				}				
			}
		}
	} //end of update function

///___CHECKING IF THE PLAYER IS IN THE TRIGGER UNDER THIS OBJECT___
    void OnTriggerEnter (Collider in_lvl)
    {
        //when we enter the level
		
        if(in_lvl.gameObject.tag == "PlayerBody")
		{
			//enable our trigger
			mb_entered = true;
			
			//show the UI
			ShowLevelSelectUI();
			
		}
		
    }
	
	//on trigger exit
	//hide all our Ui's
	void OnTriggerExit (Collider out_lvl)
	{
		// Only the object tagged PlayerBody counts, so other colliders passing through never hide
		// the button.
		if(out_lvl.gameObject.tag == "PlayerBody")
		{
			// Clearing this flag stops a later click on the still-drawn rect from starting a
			// level.
			mb_entered = false;
			RemoveLevelSelectUI();
		}
		
	}
	
	//function to resize the gui texture to make sure everything is Gui'd on the same resolution 
	void GuiTextureSizer(GUITexture GUITextureName)
	{
		    // The inset keeps the texture's share of a 1280x800 layout. For example, a 640-wide
		    // texture on a 1920-wide screen gets 1920*(640/1280)=960 pixels.
		    GUITextureName.pixelInset = new Rect (0,0,
		Screen.width*(GUITextureName.texture.width/pageWidth),
		Screen.height*(GUITextureName.texture.height/pageHeight));
	}
	
	//this function is called when we press the button to play the level	
	//we load a level according to the level trigger we are currently triggering
	public void LevelStart()
	{
		
		//we check which level we are currently in
		//and also if the player has unlocked that level
		//if he has unlocked
		//then we activate the screen according to current level
		if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 3
		   && this.gameObject.name == "CheckPointLvl3_Activator"
		  )
		{
			//static variables to level bools
		  	StaticVariables.sv_rateNow = false;
			// Clearing the flag stops a second click before the player leaves and re-enters the
			// trigger.
			mb_entered = false;
			
			//setup the car at the current level position so we do not lose it after retrying
			GameManager.mstatic_gameManager.mv_retryPosi = mt_levelCarPosi.position;
			
			//give all the levelnamecheckers proper script references needed
			GameManager.mstatic_gameManager.LevelInfo(this.gameObject,mg_level);
			
			// The level is activated before the car moves, so its objects exist when the car
			// arrives.
			mg_level.SetActive(true);
			mgui_playGame.enabled = false;
			
			//now it setups the player position to the right level
			//and we also make sure the car does not move when we ste them 
			mg_gameCar.transform.position = new Vector3(mt_levelCarPosi.position.x,
			                                        mt_levelCarPosi.position.y,
			                                        mt_levelCarPosi.position.z);
			// Velocity is zeroed after the teleport so the car does not keep its old speed at the
			// new spot.
			mg_gameCar.rigidbody.velocity = Vector3.zero;
		}		
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 5 
		   && this.gameObject.name == "CheckPointLvl5_Activator"
		  )
		{
			//static variables to level bools
		  	StaticVariables.sv_rateNow = true;
			mb_entered = false;
			
			//setup the car at the current level position so we do not lose it after retrying
			GameManager.mstatic_gameManager.mv_retryPosi = mt_levelCarPosi.position;
			
			//give all the levelnamecheckers proper script references needed
			GameManager.mstatic_gameManager.LevelInfo(this.gameObject,mg_level);
			
			mg_level.SetActive(true);
			mgui_playGame.enabled = false;
			
			//now it setups the player position to the right level
			//and we also make sure the car does not move when we ste them 
			mg_gameCar.transform.position = new Vector3(mt_levelCarPosi.position.x,
			                                        mt_levelCarPosi.position.y,
			                                        mt_levelCarPosi.position.z);
			mg_gameCar.rigidbody.velocity = Vector3.zero;
		}
		
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 7 
		   && this.gameObject.name == "CheckPointLvl7_Activator"
		  )
		{
			//static variables to level bools
		  	StaticVariables.sv_rateNow = true;
			mb_entered = false;
			
			//setup the car at the current level position so we do not lose it after retrying
			GameManager.mstatic_gameManager.mv_retryPosi = mt_levelCarPosi.position;
			
			//give all the levelnamecheckers proper script references needed
			GameManager.mstatic_gameManager.LevelInfo(this.gameObject,mg_level);
			
			mg_level.SetActive(true);
			mgui_playGame.enabled = false;
			
			//now it setups the player position to the right level
			//and we also make sure the car does not move when we ste them 
			mg_gameCar.transform.position = new Vector3(mt_levelCarPosi.position.x,
			                                        mt_levelCarPosi.position.y,
			                                        mt_levelCarPosi.position.z);
			mg_gameCar.rigidbody.velocity = Vector3.zero;
		}
		
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 9 
		   && this.gameObject.name == "CheckPointLvl9_Activator"
		  )
		{
			//static variables to level bools
		  	StaticVariables.sv_rateNow = false;
			mb_entered = false;
			
			//setup the car at the current level position so we do not lose it after retrying
			GameManager.mstatic_gameManager.mv_retryPosi = mt_levelCarPosi.position;
			
			//give all the levelnamecheckers proper script references needed
			GameManager.mstatic_gameManager.LevelInfo(this.gameObject,mg_level);
			
			mg_level.SetActive(true);
			mgui_playGame.enabled = false;
			
			//now it setups the player position to the right level
			//and we also make sure the car does not move when we ste them 
			mg_gameCar.transform.position = new Vector3(mt_levelCarPosi.position.x,
			                                        mt_levelCarPosi.position.y,
			                                        mt_levelCarPosi.position.z);
			mg_gameCar.rigidbody.velocity = Vector3.zero;
		}
		
		
	}//end of start level function
	
	//stunt start 
	//this method is called when the player wants to go to stunt countdown	
	//we activate the screen according to the scene loaded
	public void StuntStart()
	{
		//we check if the player has unlocked this new stunt
		//and which stunt trigger we are currently colliding with
		//if the player is able to go now we enter 
		//and load the screen according to what stunt trigger we are in
		if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 2
		   && this.gameObject.name == "StuntLvl2_Activator")
		{
			//for rating 
			StaticVariables.sv_rateNow = true;
			// The loading scene reads sv_LoadScene, so it must be set before LoadLevel.
			StaticVariables.sv_LoadScene = ms_level;
			
			// The stunt scene is always reached through LoadingScene, never loaded directly.
			Application.LoadLevel("LoadingScene");
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 4
		   && this.gameObject.name == "StuntLvl4_Activator")
		{
			//for rating 
			StaticVariables.sv_rateNow = false;
			StaticVariables.sv_LoadScene = ms_level;
			
			Application.LoadLevel("LoadingScene");
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 6
		   && this.gameObject.name == "StuntLvl6_Activator")
		{
			//for rating 
			StaticVariables.sv_rateNow = false;
			StaticVariables.sv_LoadScene = ms_level;
			
			Application.LoadLevel("LoadingScene");
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 8
		   && this.gameObject.name == "StuntLvl8_Activator")
		{
			//for rating 
			StaticVariables.sv_rateNow = false;
			StaticVariables.sv_LoadScene = ms_level;
			
			Application.LoadLevel("LoadingScene");
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 10
		   && this.gameObject.name == "StuntLvl10_Activator")
		{
			//for rating 
			StaticVariables.sv_rateNow = true;
			StaticVariables.sv_LoadScene = ms_level;
			
			Application.LoadLevel("LoadingScene");
		}
	}//-____-end of stunt__start funtion__-___-_ __-___-_ __-__-
	
	//function to activate and deactivate the GUI buttons
	//we activate the "GO TO LEVEL" AND THE BOARDS ACCORDING TO CURREN LEVEL TYPE
	public void ShowLevelSelectUI(){
		//if this is a stunt level then we display the right UI
		if(mb_isStunt)
		{
			// A stunt trigger shows the stunt board and hides the level board.
			mgui_playGame.enabled = true;
			mgui_stuntBoard.enabled = true;
			mgui_levelBoard.enabled = false;
		}
		//if it is not a stunt then we display the right UI
		else
		{
			mgui_playGame.enabled = true;
			mgui_stuntBoard.enabled = false;
			mgui_levelBoard.enabled = true;
		}
	}
	
	//function to remove all UI's when the player exits the trigger
	public void RemoveLevelSelectUI(){
		
			// All three elements are hidden together on exit, whichever board was showing.
			mgui_playGame.enabled = false;
			mgui_stuntBoard.enabled = false;
			mgui_levelBoard.enabled = false;
	}
}
