using UnityEngine;

public class BrakeLights : MonoBehaviour
{
    //Game objects of left and right brake light
    [HideInInspector]
    public GameObject mg_LeftBL;
    [HideInInspector]
    public GameObject mg_RightBL;
  

    //Scale vector for brake light off
    [HideInInspector]
    public Vector3 mv_zero = new Vector3(0.85f, 0.85f, 0.85f);

    //Booleans
    private bool mb_brakeApplied;
    private bool mb_noBrake;

    //Singleton instance
    public static BrakeLights mscript_blight;

    void OnEnable()
    {
        if (mscript_blight == null)
            mscript_blight = this;
    }

    void OnDisable()
    {
        if (mscript_blight != null)
            mscript_blight = null;
    }
	/// <summary>
	/// Clearing both flags first makes the NoBrake call below always tween, so the lights start
	/// hidden.
	/// </summary>
	void Start()
    {
        mb_noBrake = false;
        mb_brakeApplied = false;
        // The scene needs objects tagged LBrakeLight and RBrakeLight. If either is missing, the
        // find returns null and Start throws.
        mg_LeftBL = GameObject.FindGameObjectWithTag("LBrakeLight").gameObject;
        mg_RightBL = GameObject.FindGameObjectWithTag("RBrakeLight").gameObject;

        NoBrake();
    }


    //This function trigger when release the accerlator or pedal or brake pressed
    public void Brake()
    {
        mb_noBrake = false;
		
		// The guard stops repeated per-frame calls from restarting the 0.1 second tween. Each
		// method clears the other's flag, so the next opposite call goes through.
		if(!mb_brakeApplied)
		{
			mb_brakeApplied = true;
			// Brake on scales both lights to 0.85 on every axis, and brake off scales them to
			// zero.
			iTween.ScaleTo(mg_LeftBL.gameObject, iTween.Hash("x", 0.85f, "y",0.85f, "z", 0.85f, "time",0.1f, "delay", 0, "easetype",iTween.EaseType.linear));
        	iTween.ScaleTo(mg_RightBL.gameObject, iTween.Hash("x", 0.85f, "y",0.85f, "z", 0.85f, "time",0.1f, "delay", 0, "easetype",iTween.EaseType.linear));

		}
		
    }
	
    //This function trigger when cars moves without pedal or accerlator
    public void NoBrake()
    {
        mb_brakeApplied = false;
		
		if(!mb_noBrake)
		{
			mb_noBrake =true;
        	iTween.ScaleTo(mg_LeftBL.gameObject, iTween.Hash("x", 0f, "y",0f, "z", 0f, "time",0.1f, "delay", 0, "easetype",iTween.EaseType.linear));
        	iTween.ScaleTo(mg_RightBL.gameObject, iTween.Hash("x", 0f, "y",0f, "z", 0f, "time",0.1f, "delay", 0, "easetype",iTween.EaseType.linear));
		}
    }   
}
