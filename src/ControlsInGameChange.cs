/*
 * Lets the player switch control scheme during play by touching one of three GUI textures. Each
 * frame it reads only the first touch. If that touch falls inside an active button's screen
 * rectangle, it sets the matching StaticVariables flag true and the other two false. It then asks
 * the scene's manager to reassign controls. Start picks that manager once from this object's tag:
 * "Stunt" routes to LevelManager, any other tag to GameManager.
 */
using UnityEngine;

public class ControlsInGameChange : MonoBehaviour
{
    public GUITexture mgui_steer,mgui_tilt,mgui_btnControl;
    
    private bool mb_stuntLevel;

    // Use this for initialization
    void Start()
    {
        // Enable multitouch
        Input.multiTouchEnabled = true;

        // The tag is read only here, so changing it later does not change which manager is called.
        if(this.gameObject.tag == "Stunt")
        {   mb_stuntLevel = true;   }
        else
        {   mb_stuntLevel = false;  }
    }

    /*
     * Update loop
     * */
    void Update()
    {
        if(Input.touchCount > 0)
        {
            // Only the first finger is used and other touches are ignored; the position is in
            // screen pixels, the same space GetScreenRect returns.
            Vector2 mv2_touchPos = Input.GetTouch(0).position;

            // Buttons are tested in the order control button, steer, tilt, so a touch over
            // overlapping rectangles selects the first. A held finger matches again every frame,
            // which re-sets the same flags and calls ControlAssign repeatedly.
            if(mgui_btnControl.GetScreenRect().Contains(mv2_touchPos) && mgui_btnControl.gameObject.activeInHierarchy == true)
            {
                // The three flags are kept mutually exclusive, so exactly one scheme is selected
                // after any match.
                StaticVariables.sv_btnController = true;
                StaticVariables.sv_steeringControl = false;
                StaticVariables.sv_tiltControl = false;

                if(mb_stuntLevel == false)
                {  GameManager.mstatic_gameManager.ControlAssign(); }
                else
                {  LevelManager.mscript_levelManager.ControlAssign(); }

            }
            else if(mgui_steer.GetScreenRect().Contains(mv2_touchPos) && mgui_steer.gameObject.activeInHierarchy == true)
            {
                StaticVariables.sv_btnController = false;
                StaticVariables.sv_steeringControl = true;
                StaticVariables.sv_tiltControl = false;
                
                if(mb_stuntLevel == false)
                {   GameManager.mstatic_gameManager.ControlAssign(); }
                else
                {  LevelManager.mscript_levelManager.ControlAssign(); }

            }
            else if(mgui_tilt.GetScreenRect().Contains(mv2_touchPos) && mgui_tilt.gameObject.activeInHierarchy == true)
            {
                StaticVariables.sv_btnController = false;
                StaticVariables.sv_steeringControl = false;
                StaticVariables.sv_tiltControl = true;

                if(mb_stuntLevel == false)
                {  GameManager.mstatic_gameManager.ControlAssign(); }
                else
                {  LevelManager.mscript_levelManager.ControlAssign(); }
            }

        }
    }
}
