using UnityEngine;

/// <summary>
/// Hands the name of a clicked GUI texture to ClickEventManager. A mouse release counts, or a
/// began touch when StaticVariables.forMobile is set; only shown textures are hit, and the
/// frontmost wins where several overlap.
/// </summary>
public class ClickDetector : MonoBehaviour
{
	void Update ()
	{
		if (StaticVariables.forMobile)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
					DetectClick(touch.position);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			DetectClick(Input.mousePosition);
		}
	}

	private void DetectClick (Vector2 _posi)
	{
		GUITexture mgui_front = null;
		foreach (Object obj in FindObjectsOfType(typeof(GUITexture)))
		{
			GUITexture mgui_btn = (GUITexture)obj;
			if (mgui_btn.enabled && mgui_btn.GetScreenRect().Contains(_posi)
			    && (mgui_front == null || mgui_btn.transform.position.z > mgui_front.transform.position.z))
				mgui_front = mgui_btn;
		}
		if (mgui_front != null)
			ClickEventManager.CheckGUIClick(mgui_front.gameObject.name);
	}
}
