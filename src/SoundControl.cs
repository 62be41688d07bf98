using UnityEngine;

public class SoundControl : MonoBehaviour {
	
	/// <summary>
	/// Static, so the setting survives scene loads while each button instance reads it in Update.
	/// </summary>
	public static bool Sound = true; //This variable remains even after a scene is loaded
	public GUITexture Btn_Sound; //The altering textures that change as per status
	public Texture Sound_Off_Texture;
	public Texture Sound_On_Texture;
	
	// Use this for initialization
	void Start () {
		// Update overwrites this on the first frame from Sound, so a muted state from an earlier
		// scene still shows correctly.
		guiTexture.texture = Sound_On_Texture;//Makes sure that sound is set for when you startup the app
	}
	
	// Update is called once per frame
	void Update () {
		if(Sound)
		{
			guiTexture.texture = Sound_On_Texture; //Always sound on
		}
		if(!Sound)
		{
			guiTexture.texture = Sound_Off_Texture; //Always sound off
		}
		
		if(Input.GetMouseButtonUp(0)) //Allows you to press the button
		{
			MouseButtonClick(Input.mousePosition);
		}
	}
	void MouseButtonClick(Vector3 MousePosi)
	{
		// The point is tested against the button's screen rectangle; both use bottom-left origin
		// screen coordinates.
		if(Btn_Sound.GetScreenRect().Contains(MousePosi) && Btn_Sound.gameObject.activeInHierarchy) //If the button is active and pressed, toggle the sound
		{
			if(Sound)
			{
				//Mute Sound
				Sound = false;
				guiTexture.texture = Sound_Off_Texture;
				// AudioListener volume is global, so this mutes every source in the game.
				AudioListener.volume = 0;
				print ("Sound Off");
			}
			else
			{
				//Turn on Sound
				Sound = true;
				guiTexture.texture = Sound_On_Texture;
				AudioListener.volume = 1;
				print ("Sound On");
			}
		}
	}
}
