using UnityEngine;

/// <summary>
/// Pulses a button's alpha while the effect is on; turning it off stops the pulse and restores the
/// button's colour.
/// </summary>
public class BtnEffect : MonoBehaviour
{
	public float mf_speed = 4f;
	public float mf_depth = 0.2f;

	private GUITexture mgui_btn;
	private Color mcolor_btn;
	private bool mb_effectOn;
	private float mf_pulseTime;

	void Awake ()
	{
		mgui_btn = this.gameObject.GetComponent<GUITexture>();
		mcolor_btn = mgui_btn.color;
	}

	void Update ()
	{
		if (mb_effectOn)
		{
			mf_pulseTime += Time.unscaledDeltaTime;
			Color pulse = mcolor_btn;
			pulse.a = mcolor_btn.a - mf_depth * Mathf.Abs(Mathf.Repeat(mf_pulseTime * mf_speed, 2) - 1);
			mgui_btn.color = pulse;
		}
	}

	public void BtnEffectOn ()
	{
		mb_effectOn = true;
	}

	public void BtnEffectOff ()
	{
		if (mb_effectOn)
		{
			mb_effectOn = false;
			mf_pulseTime = 0;
			mgui_btn.color = mcolor_btn;
		}
	}
}
