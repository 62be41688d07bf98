using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {
	
	//---for measuring the sizes---
	private float GUIPageWidth = 1280f;
	private float GUIPageHeight = 800f;
	
	//our variables for holding the loading bar values
	private float min; 
	private float max;
	
	//holding the textures for our gui
	public GUITexture _loadingScreen;
	// Use this for initialization
	void Start () {
		
//Time scale to default
		Time.timeScale = 1;
		
		//setting up our gui according to the current playing resolution
		GuiTextureSizer(_loadingScreen);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//loading bar variables and how it is loaded
		float curmax = Application.GetStreamProgressForLevel(StaticVariables.sv_LoadScene);
			// min only counts frames while the stream progress is at least min.
			if (min <= curmax)
				min = min + 1;
		
		//when loading is compelete
		//we load the game scene
		if(Application.GetStreamProgressForLevel(StaticVariables.sv_LoadScene) == 1.0f)
		{
			// This starts a new coroutine every frame once streaming is complete. The first to
			// finish its wait loads the scene.
			StartCoroutine(LoadGame(0.5f));
		}
	} //end of update function
	
	//function to load our game
	private IEnumerator LoadGame(float _time)
	{
	
	yield return new WaitForSeconds(_time);
		
    Application.LoadLevel(StaticVariables.sv_LoadScene);
	
	}//end of load game function
	
	//function to setup our gui according to current playing screen resolution
	void GuiTextureSizer(GUITexture GUITextureName)
	{
			// Resizing is skipped when no texture is assigned.
			if (GUITextureName.guiTexture.texture!=null)
			{
			GUITextureName.pixelInset = new Rect (0,0,
			Screen.width,
			Screen.height);
			}
	}//end of gui setup function
	
}// end of class
