/*
 * Counts a timer down each frame and, when it runs out, toggles the first child rain object and a
 * tagged audio source, then restarts the count. Scene light eases toward 0.1 while raining and 0.5
 * otherwise.
 */
using UnityEngine;

public class RainInScene : MonoBehaviour {
	
	GameObject mg_rain;
	Light ml_environmentLight;
	
	//My Personal dynamic variables
	public float mf_rainTime;
	public float mf_saveTime;
	bool mb_rain;
	bool mb_dark;
	
	AudioSource maudio_rain;
	
	void Start () {

		// Keeps the inspector duration so each RainControll call can restart the countdown from
		// it.
		mf_saveTime = mf_rainTime;

		mb_rain = false;
		mb_dark = false;
		
		mg_rain = transform.GetChild(0).gameObject;
		mg_rain.SetActive(false);

		ml_environmentLight = GameObject.FindGameObjectWithTag("Light").GetComponent<Light>();
		maudio_rain = GameObject.FindGameObjectWithTag("RainSound").audio;
	}
	
	void Update () {
		mf_rainTime -=Time.deltaTime;

		if(mf_rainTime <= 0 && !mb_rain)
		{
			mb_rain = true;
			RainControll();
		}
		if(!mb_dark)
		{
			// Each frame closes a deltaTime fraction of the gap: at 0.02s per frame, 1.0 becomes
			// 0.99.
			ml_environmentLight.intensity = Mathf.Lerp(ml_environmentLight.intensity, 0.5f, Time.deltaTime);
		}
		else
		{
			ml_environmentLight.intensity = Mathf.Lerp(ml_environmentLight.intensity, 0.1f, Time.deltaTime);
		}
	}
	
	public void RainControll()
	{
		if(mg_rain.activeInHierarchy)
		{
			mg_rain.SetActive(false);
			mb_dark = false;
			maudio_rain.Stop();
		}
		else
		{
			mg_rain.SetActive(true);
			mb_dark = true;
			maudio_rain.Play();
		}
		mf_rainTime = mf_saveTime;
		mb_rain = false;
	}
}
