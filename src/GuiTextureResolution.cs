using UnityEngine;

public class GuiTextureResolution : MonoBehaviour
{
	private GUITexture mgui_btn;
	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;
	
	void OnEnable()
	{
		mgui_btn = this.gameObject.GetComponent<GUITexture>();
		GuiTextureSizer (mgui_btn);
	}
	
	// Scales the texture to the screen relative to the reference page size
	private void GuiTextureSizer(GUITexture GUITextureName)
	{
		// Example: a 256 px wide texture on a 1920 px screen becomes 1920 × 256 / 1280 = 384 px
		// wide.
		GUITextureName.pixelInset = new Rect(0, 0, (Screen.width * (GUITextureName.texture.width / GUIPageWidth)), ((Screen.height) * (GUITextureName.texture.height / GUIPageHeight)));
	}
}
