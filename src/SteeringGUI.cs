using UnityEngine;

public class SteeringGUI : MonoBehaviour {

	private Rect wheelPosition; //where the steering wheel is located
	private Vector2 wheelCenter; 
	public Texture2D wheelTexture; //The steering wheel image itself
	public static float wheelAngle; //How much the wheel is currently turned
	public float wheelSize = 128f;
	public Vector2 deltaPivot = Vector2.zero;
		
	private bool wheelBeingHeld;
	private float wheelTempAngle; //temportary angle holder while the wheel is being held
	private int touchId = -1;
	private Vector2 touchPosition;

	public static float SteerAngle;
	
	private float wheelFreeSpeed = 220f; //how fast the wheel turns
	private float maximumAngle  = 100f; //How much we can turn it

	void OnEnable()
	{
		Input.multiTouchEnabled = true;
		wheelBeingHeld = false; //Wheel isn't being held
		// The wheel is square, its side a quarter-ish of screen width (width/4.5), placed in GUI
		// coordinates with y measured from the top.
		wheelPosition = new Rect(Screen.width/18, Screen.height/1.8f, Screen.width/4.5f, Screen.width/4.5f); //Define the wheels size
		// Center is flipped to touch coordinates, where y grows upward; on 1920x1080 with a 426.67
		// side, x≈320, y≈1080-600-213≈267.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f); //the center of the wheel
	
		wheelAngle = 0f; //it isn't turned yet
	}
	public float GetAngle() {
			return wheelAngle;
	}
	
	void Update()
	{
		// Normalizes to -1..1, since the angle is clamped to ±100.
		SteerAngle = wheelAngle/maximumAngle;
		if(wheelBeingHeld) //if the wheel is being held
		{
			foreach(Touch touch in Input.touches) //We use touches because of Multi Touch. Ignores touches after we have held down on the wheel
			{
				if(touch.fingerId == touchId) //You can only operate the wheel with the finger that initiated the press on it
				{
					touchPosition = touch.position;//where the touch is located
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						wheelBeingHeld = false; //if we let go, the wheel isn't being held anymore
						Debug.Log("false " );
					}
				}
			}
			// Vector2.Angle is unsigned (0 to 180), so the side of the center decides the
			// direction of the change below.
			float relativeAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			// Within 20 pixels of the center the angle jumps wildly, so small movements there are
			// ignored.
			if(Vector2.Distance(touchPosition, wheelCenter) > 20f) //To make sure that the wheel isn't buggy or non-responsive
			{
				if(touchPosition.x > wheelCenter.x) //If we move to the right side of the center of the wheel, the wheel will go to the right
				{
					wheelAngle -= relativeAngle - wheelTempAngle;
	
				}
				else //Same but for the left
				{
					wheelAngle += relativeAngle - wheelTempAngle;
				}
			}
			if(wheelAngle > maximumAngle) //Don't allow the wheel to go to far left or far right
			{
				wheelAngle = maximumAngle; //far right
			}
			else if(wheelAngle < -(maximumAngle)) //Don't allow the wheel to go to far left or far right
			{
				wheelAngle = -(maximumAngle); //far left
			}

			// Stored every frame so only the change in finger angle turns the wheel, not its
			// absolute angle.
			wheelTempAngle = relativeAngle; //updates the temportary angle
		}
		else //The wheel isn't being held
		{
			foreach(Touch touch in Input.touches)//We use touches because of Multi Touch
			{
				// Stationary also counts, so a finger resting on the wheel before it was released
				// can grab it again.
				if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary) //Have to have been pressed or are currently being touched
				{ 
					
					// Touch y is flipped because the Rect is in GUI coordinates, where y grows
					// downward.
					if(wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))) //The object is actually being contained in the touch press
					{
						Debug.Log("steer");
						wheelBeingHeld = true; //Set the wheel to being held
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter); //Update the angle
						touchId = touch.fingerId; //We only have to have used our finger to hold down it, to release it
					}
				}
			} 
			if(!Mathf.Approximately(0,wheelAngle)) //If we aren't holding the wheel, we turn it back to center
			{
				// Returns at 220 degrees per second; from full lock of 100 it recenters in about
				// 0.45 seconds.
				float wheelSpeedDelta = wheelFreeSpeed * Time.deltaTime;
				// Snaps to zero when the step would overshoot, avoiding a wobble around the
				// center.
				if(Mathf.Abs(wheelSpeedDelta) > Mathf.Abs(wheelAngle))  //We reposition the wheel back to center
				{
					wheelAngle = 0f;
				}
				else
				{
					if (wheelAngle > 0f) {
						wheelAngle -= wheelSpeedDelta;
					} else {
						wheelAngle += wheelSpeedDelta;
					}
				}
			}
		}
	}

	void OnGUI()
	{
		Matrix4x4 tempMatrix = GUI.matrix; 
		// The sign is negated so a positive (left) angle rotates the texture counterclockwise on
		// screen.
		GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot); //We rotate our wheel to be in line with how turned we are
		GUI.DrawTexture(wheelPosition,wheelTexture); //We paint the wheels materials down
		// Restores the matrix so the rotation does not affect other GUI drawn after this.
		GUI.matrix = tempMatrix;
	}                  
}
