using UnityEngine;
using System.Collections;

public class LoadGame : MonoBehaviour {
	
	/// <summary>
	/// The loading overlay is stretched to fill the whole screen in Start.
	/// </summary>
	public GUITexture LoadingScreen;
	 
	public string levelName = string.Empty;
	
	/// <summary>
	/// This counter only drives the on-screen percentage. It climbs to 100 on its own timer,
	/// separate from the real stream progress.
	/// </summary>
	private int PercentageVale;
	
	public GUIText Text_Per;
	
	public float mf_load;
	public GUITexture progressBar;
	private float loadProgress;
	
	// Use this for initialization
	void Start () {
		//get the next level to be loaded
		levelName = StaticVariables.sv_LoadScene;
		
		LoadingScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		LoadingScreen.transform.localPosition = Vector3.zero;
		StartCoroutine(Loading1(mf_load));
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		
		// LoadLevel runs only once the stream is complete and the displayed count has reached 100.
		if(Application.GetStreamProgressForLevel(levelName) == 1)
		{
			if (PercentageVale ==100)
			{
				Invoke("LoadLevel", 0.0f);
			}
			
			// InvokeRepeating runs every frame here, so repeating timers pile up and the count
			// speeds up. PercentageInc caps it at 100.
			InvokeRepeating("PercentageInc", 1f, 0.01f);
		}
		else
		{
			InvokeRepeating("PercentageInc", 0.01f, 0.01f);
		}
	}
	
	//function to load a level according to a string name input
	void LoadLevel()
	{
		Application.LoadLevel(levelName);
	}
	
	
	public void loadLevel(string levelName){
  		StartCoroutine(DisplayLoadingScreen(levelName));
 	}

	IEnumerator DisplayLoadingScreen(string levelToLoad)
	{
  		AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
		
  		while(! async.isDone)
  		{
			loadProgress = async.progress;
   			print("PercentageVale : " + loadProgress);
			Text_Per.text = "Loading" +loadProgress;
    		yield return null;
  		}
 	}
	
	//this function adds one in value
	//to our on screen number
	void PercentageInc()
	{
		// The cap stops the text at 100%, which Update waits for before loading.
		if (PercentageVale < 100)
		{
			PercentageVale = PercentageVale + 1;
			
			Text_Per.text = "Loading..." +PercentageVale +"%";
		}
	}
	
	//how to show some motion while laoding
	private IEnumerator Loading1(float _delay)
	{
	  // wait _delay seconds
	  yield return new WaitForSeconds(_delay);
	  Text_Per.text ="Loading." +PercentageVale +"%";
	   // Loading1, Loading2 and Loading3 chain in a loop, cycling one to three dots every mf_load
	   // seconds until the scene changes.
	   StartCoroutine( Loading2( mf_load));
	}
	
	private IEnumerator Loading2(float _delay)
	{
	  // wait _delay seconds
	  yield return new WaitForSeconds(_delay);
	   Text_Per.text ="Loading.." +PercentageVale +"%";
	   StartCoroutine( Loading3( mf_load));
	}
	
	private IEnumerator Loading3(float _delay)
	{
	  // wait _delay seconds
	  yield return new WaitForSeconds(_delay);
	  Text_Per.text = "Loading..." +PercentageVale +"%";
	  StartCoroutine( Loading1( mf_load));
	}
}//End OF Class
