using UnityEngine;

//This script will  stretch the background image to match screen height and width
public class BackGroundLoad : MonoBehaviour {
	
	//Local variables
	public float height;
	public float width;
	
	
	void Start () 
	{
		//Retrive the height and width of the screen
		height = Camera.main.orthographicSize * 2;
		// The width follows the screen aspect. For example, orthographicSize 5 gives height 10,
		// and 1920x1080 gives width 10*1920/1080 ≈ 17.78.
		width = height * Screen.width / Screen.height;

		//Call the resizing function
		Resize();	
	}
	
	void Update () 
	{
		
	}
	
	void Resize ()
	{
		//Set the height and width of the empty objet that contains background image
		transform.localScale = new Vector3(width, height, 1);
	}
}
