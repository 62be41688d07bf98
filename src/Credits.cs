using UnityEngine;
using System.Collections;

/// <summary>
/// Shared handle to the enabled instance. Only the first enabled instance claims it, and disabling
/// any instance clears it.
/// </summary>
public class Credits : MonoBehaviour {

	//Singleton instance
	public static Credits mscript_abt;
	
	//Splash objects for transition
	public GameObject mg_settings;
	public GameObject mg_about;
	

	// Use this for initialization
	void Start () {


    }

    void OnEnable ()
    {
        if (mscript_abt == null)
            mscript_abt = this;
    }

    void OnDisable ()
    {
        if (mscript_abt != null)
            mscript_abt = null;
    }
	

	public void ShowCredits ()
    {
        StaticVariables.sv_aboutPressed = true;
        iTween.FadeTo(mg_settings.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));
        // iTween calls Delay on this object once the about panel finishes fading in, about 1.25
        // seconds after the call.
        iTween.FadeTo(mg_about.gameObject, iTween.Hash("alpha", 0.5f, "time", 1, "delay", 0.25f, "OnComplete", "Delay", "OnCompleteTarget", this.gameObject));
    }

    public void Delay ()
    {
        // The credits stay up for 5 seconds before HideCredits fades the settings back in.
        // Started by name, so that RemoveCredits can stop it by name.
        StartCoroutine("HideCredits", 5f);
    }

    public void RemoveCredits ()
    {
        StopCoroutine("HideCredits");
        iTween.FadeTo(mg_about.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));
        // With the flag cleared, a pending HideCredits fades nothing.
        StaticVariables.sv_aboutPressed = false;
    }
    
    IEnumerator HideCredits (float _delay)
    {

        yield return new WaitForSeconds(_delay);

        // The settings come back only if the credits are still marked as shown.
        if (StaticVariables.sv_aboutPressed)
        {
            iTween.FadeTo(mg_settings.gameObject, iTween.Hash("alpha", 0.5, "time", 1, "delay", 0.5));
            iTween.FadeTo(mg_about.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));

        }

        StaticVariables.sv_aboutPressed = false;

    }


}
