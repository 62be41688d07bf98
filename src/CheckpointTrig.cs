using UnityEngine;

/// Check point detector. It keeps track of collectables along the track for normal game play.
/// Instructs Check Point Manager script. Don't handler updating achievement 
/// from this script since achievement already handler from previous script  
public class CheckpointTrig : MonoBehaviour
{
    //Local variables
    private string chckpntName;
    /// <summary>
    /// Parsed once in Start from the object's name; for example, "Checkpoint018" gives 18.
    /// </summary>
    private int chckpntNumber;

    // Use this for initialization
    void Start()
    {
        //Name of check point will be Checkpoint001 trim out 10 character to retrive numbers
        chckpntName = this.gameObject.name.Substring(10);
        //Then convert it to integer and save it in local variable
        chckpntNumber = int.Parse(chckpntName);
    }

    void OnTriggerEnter(Collider _trig)
    {
        // The manager receives the next number, so 5 sends 6, and checkpoint 18 sends 1. The field
        // keeps this checkpoint's own number for the next lap.
        if (_trig.tag == "PlayerBody")
        {
            //Play click sound
            AudioSource.PlayClipAtPoint(SoundsManager._instance._checkPoint, Vector3.zero);
            //Deactivate the object
            gameObject.SetActive(false);

            //Check the check point number to decide wheter we have reached end of the track or we are going next
            //Check point number 18 correspond to last check point
            if (chckpntNumber == 18)
            {
                //Tell check point mangaer that we have reached at mid section
                //Send instruction to check point manager about object which car has hit
                CheckPointManager.mscript_chckpnt.CheckPointControl(1);
            }
            else
            {
                //Send instruction to check point manager about object which car has hit
                    CheckPointManager.mscript_chckpnt.CheckPointControl(chckpntNumber + 1);
            }

        }
    }
}
