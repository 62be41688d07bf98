/*
 * Plays a frame animation by swapping _target's GUITexture texture through _loading, waiting delay
 * seconds per frame. A looping animation starts itself in Start and restarts after its last frame.
 * A one-shot animation runs when SplashNow is called, which first centres this object's texture
 * inset.
 */
using UnityEngine;
using System.Collections;



public class GuiTextureAnimation : MonoBehaviour
{
	public GameObject _target;
	public Texture[] _loading;
	public  bool loopAnim;
	public float delay = 0.1f;
	
	void Start() 
	{
		if(loopAnim)
		{
			SplashNow ();
		}
	}

	public void SplashNow()
	{
		if(!loopAnim)
		{
			Rect m = guiTexture.pixelInset;
			m.x =  -( m.width / 2);
			m.y =  -( m.height / 2);
			
			guiTexture.pixelInset = m;	
		}	

		StartCoroutine("ChangeTexture");
	}
	
	IEnumerator ChangeTexture()
	{
		for (int i = 0; i < _loading.Length; ++i) 
		{
			_target.guiTexture.texture = _loading[i];
			yield return new WaitForSeconds(delay);
		}
		
		if(loopAnim)
		{
			StartCoroutine("ChangeTexture");
		}
	}
}
