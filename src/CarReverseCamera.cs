using UnityEngine;

/// <summary>
/// Turns this camera to face backwards while the car reverses and forwards while it drives ahead.
/// </summary>
public class CarReverseCamera : MonoBehaviour {

	//Scripts required
	public CarController mscript_car;
	public CarUserControl mscript_carInput;
	public AxisTouchButton mscript_controll;
	//bool
	private bool mb_goFront;
	private bool mb_goBack;
	//Local variables
	[HideInInspector]
	public float pedalValue;

	//this is to convert the speed meter from mph to mps
	private const float mphtomps = 2.237f;
	

	[HideInInspector]
	public bool mb_handBrake;


	void OnEnable()
	{
		// On enable, the scene needs a Player carrying CarController and CarUserControl, and a
		// HandBrake object carrying AxisTouchButton.
		mscript_car = GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent<CarController>();
		mscript_carInput = GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent<CarUserControl>();
		mscript_controll = GameObject.FindGameObjectWithTag ("HandBrake").gameObject.GetComponent<AxisTouchButton>();

		//Back term is turning false
		mb_goBack = false;
	}
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Only the car controller is looked up again here; the input and handbrake references come
		// from OnEnable.
		if (mscript_car == null)
		{
			mscript_car = GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent<CarController>();
		}

		pedalValue = mscript_carInput.v;
		mb_handBrake = mscript_controll.mb_handBrakePressed;

		//this is to convert the speed meter from mph to mps
 		//and using that value camera will flip
 
		if (( mscript_car.CurrentSpeed * mphtomps) < -0.5 && pedalValue < 0 && !mb_handBrake && !mb_goBack)
		{
			// Reverse needs the scaled speed below -0.5, a negative pedal and a released
			// handbrake. For example, CurrentSpeed -0.3 gives about -0.67.
			RotateBack ();
		}
		else if (( mscript_car.CurrentSpeed * mphtomps) > 1 && !mb_goFront &&pedalValue > 0)	
		{
			// Forward needs the scaled speed above 1 and a positive pedal. Between -0.5 and 1 the
			// camera keeps its facing.
			RotateFront ();
		}							 
	}


	//This function rotates when vehicle driving front
	public void RotateFront ()
	{
		//Switch off back term
		mb_goBack = false;
		// The local rotation keeps a 10 degree tilt, with y 0 facing forward. Reverse uses y 180.
		iTween.RotateTo(this.gameObject, iTween.Hash("x", 10, "y", 0, "z",0, "time", 1,
		                                             "delay",0 ,"easetype",iTween.EaseType.easeOutSine,"Oncomplete","DriveFront",
		                                             "OnCompleteTarget",this.gameObject,"islocal",true));

	}

	//This function will b called to drive front
	public void DriveFront ()
	{
		// The flags are set only when the 1 second tween completes, so until then the Update
		// conditions can still match.
		mb_goFront = true;
	}


	//This function will rotate when vehicle driving back
	public void RotateBack ()
	{
		//Turn offf front term
		mb_goFront = false;
		iTween.RotateTo(this.gameObject, iTween.Hash("x", 10, "y", 180, "z",0, "time", 1,
		                                                   "delay",0 ,"easetype",iTween.EaseType.easeOutSine,"Oncomplete","DriveBack",
		                                                   "OnCompleteTarget",this.gameObject,"islocal",true));

	}

	//This function dirves back
	public void DriveBack ()
	{
		mb_goBack = true;
	}
}
