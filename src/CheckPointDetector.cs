using UnityEngine;

/// <summary>
/// Check point detector. It keeps track of collectables along the track.
/// Instructs Check Point Manager script. Handles updating user
/// </summary>
public class CheckPointDetector : MonoBehaviour {

    //Local variables
    private string chckpntName;
    /// <summary>
    /// Holds the parsed number. A hit increments it and reports the result, so checkpoint 7 sends
    /// 8.
    /// </summary>
    private int chckpntNumber;

    //Check point particles
	private GameObject mg_checkPointEffect;
   
    /// <summary>
    /// Runs on every enable: it registers with GameManager and parses the number again.
    /// </summary>
    void OnEnable()
    {
        //Pass it to Game Manager
        GameManager.mstatic_gameManager.PointDirection(this.transform);
        //First thing to do is to keep count of check points
        CheckPointCount();

    }

	// Use this for initialization
	void Start () 
	{
        
	}


    //OnTrigger Event when car passes close to check point
	void OnTriggerEnter (Collider _car)
	{

		// Only the collider tagged PlayerBody counts. A hit updates the count, reports to
		// CheckPointManager, then hides the checkpoint.
		if (_car.tag == "PlayerBody")
		{
			//Debug for me
			print ("Car Passed");

            //Update user about leaf passed
			GameManager.mstatic_gameManager.CheckPointsCount();

            //Play click sound
            AudioSource.PlayClipAtPoint(SoundsManager._instance._checkPoint, Vector3.zero);

            //Send instruction to check point manager about object which car has hit
			CheckPointManager.mscript_chckpnt.CheckPointControl(chckpntNumber+=1);

            //Turn off the object post hit
            gameObject.SetActive(false);
				
		}
	}

	/// <summary>
	/// The name needs ten characters before the digits; for example, "Checkpoint007" parses to 7.
	/// Shorter or non-numeric names make Substring or int.Parse throw.
	/// </summary>
	private void CheckPointCount()
	{
        //Name of check point will be Checkpoint001 trim out 10 character to retrive numbers
		chckpntName = this.gameObject.name.Substring(10);
        //Then convert it to integer and save it in local variable
		chckpntNumber = int.Parse (chckpntName);
	}
}
