/*
 * Highlights whichever of three on-screen control choices is active by fading its GUI texture to
 * alpha 0.5 and the other two to 0.3. On enable it claims the static instance slot if empty, then
 * applies the highlight once. Other code can call Controls again after changing the
 * StaticVariables flags. The flags are checked in the order button, steering, tilt, so if several
 * are true the first wins, and if none is true nothing is faded.
 */
using UnityEngine;

public class ControlEnabled : MonoBehaviour
{
    /*
     * Static Reference to the objects
     * */
    public static ControlEnabled mstatic_controls;

    /*
     * GUI Textures to trigger the event
     * */
    public GUITexture mgui_steer,mgui_btnTurn, mgui_tilt;

    private Color mcolor_btn;   // Button Colour

    /*
     * Function Enabled
     * */
    void OnEnable()
    {
        // Null check Statics
        if(mstatic_controls == null)
        {   mstatic_controls = this;    }

        Controls();
    }
    
    // Use this for initialization
    void Start()
    {
    }

    /*
     * Update loop
     * */
    void Update()
    {
    }

    public void Controls()
    {
        // With time and delay at 0 each fade is applied at once, and ignoreTimeScale lets it run
        // even when Time.timeScale is 0.
        if(StaticVariables.sv_btnController == true)
        {
            iTween.FadeTo(mgui_btnTurn.gameObject, iTween.Hash("Alpha", 0.5, "time", 0, "delay", 0, "ignoreTimeScale", true));
            iTween.FadeTo(mgui_steer.gameObject, iTween.Hash("Alpha", 0.3, "time", 0, "delay", 0, "ignoreTimeScale", true));
            iTween.FadeTo(mgui_tilt.gameObject, iTween.Hash("Alpha", 0.3, "time", 0, "delay", 0, "ignoreTimeScale", true));
        }
        else if(StaticVariables.sv_steeringControl == true)
        {
            iTween.FadeTo(mgui_btnTurn.gameObject, iTween.Hash("Alpha", 0.3, "time", 0, "delay", 0, "ignoreTimeScale", true));
            iTween.FadeTo(mgui_steer.gameObject, iTween.Hash("Alpha", 0.5, "time", 0, "delay", 0, "ignoreTimeScale", true));
            iTween.FadeTo(mgui_tilt.gameObject, iTween.Hash("Alpha", 0.3, "time", 0, "delay", 0, "ignoreTimeScale", true));
        }
        else if(StaticVariables.sv_tiltControl == true)
        {
            iTween.FadeTo(mgui_btnTurn.gameObject, iTween.Hash("Alpha", 0.3, "time", 0, "delay", 0, "ignoreTimeScale", true));
            iTween.FadeTo(mgui_steer.gameObject, iTween.Hash("Alpha", 0.3, "time", 0, "delay", 0, "ignoreTimeScale", true));
            iTween.FadeTo(mgui_tilt.gameObject, iTween.Hash("Alpha", 0.5, "time", 0, "delay", 0, "ignoreTimeScale", true));
        }
    }
}
