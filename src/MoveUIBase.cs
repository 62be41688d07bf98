using UnityEngine;

/// <summary>
/// Slides one UI element between the place the scene gave it (on screen) and a place off screen.
/// The tweens ignore the time scale, so pages still move while the game is paused.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
	public Vector3 mv_offScreen = new Vector3(1.5f, 0, 0);	// Offset from the on-screen place
	public float mf_time = 0.5f;

	private Vector3 mv_onPosi;
	private bool mb_posiSaved;

	void Awake ()
	{
		SavePosition();
	}

	// UIparent may call Reverse before this element has woken, so the place is kept on first use.
	private void SavePosition ()
	{
		if (!mb_posiSaved)
		{
			mb_posiSaved = true;
			mv_onPosi = transform.position;
		}
	}

	public void CallStart ()
	{
		SavePosition();
		Slide(mv_onPosi);
	}

	public void Reverse ()
	{
		SavePosition();
		Slide(mv_onPosi + mv_offScreen);
	}

	private void Slide (Vector3 _posi)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", _posi.x, "y", _posi.y, "z", _posi.z, "time", mf_time, "delay", 0,
		                                       "easetype", iTween.EaseType.easeOutSine, "ignoreTimeScale", true));
	}
}
