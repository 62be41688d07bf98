// Stand-ins for the engine's sample vehicle scripts: CarController, CarUserControl, Wheel,
// AxisTouchButton, ForcedReset and SimpleActivatorMenu, doing what the game's scripts call.
using UnityEngine;

public class CarController : MonoBehaviour
{
	public float mf_maxSpeed = 30, mf_acceleration = 10, mf_turnSpeed = 60;

	// Signed speed along the car's forward.
	public float CurrentSpeed { get { return rigidbody == null ? 0 : Vector3.Dot(rigidbody.velocity, transform.forward); } }

	// Speeds up toward pedal x top speed (backwards for a negative pedal) and turns while moving.
	public void Move(float steer, float accel, float footbrake, float handbrake)
	{
		float speed = CurrentSpeed, target = handbrake > 0 ? 0 : accel * mf_maxSpeed;
		float step = mf_acceleration * Time.deltaTime;
		speed = Mathf.Abs(target - speed) <= step ? target : speed + (target > speed ? step : -step);
		transform.Rotate(Vector3.up * steer * mf_turnSpeed * Time.deltaTime * Mathf.Clamp(speed / 5, -1, 1));
		rigidbody.velocity = transform.forward * speed;
	}
}

public class CarUserControl : MonoBehaviour
{
	public float v;
	CarController mscript_car;

	void Awake() { mscript_car = GetComponent<CarController>(); }

	void Update()
	{
		v = Input.GetAxis("Vertical");
		// A wheel turned right has a negative angle.
		float h = StaticVariables.sv_steeringControl ? -SteeringGUI.SteerAngle : Input.GetAxis("Horizontal");
		mscript_car.Move(h, v, v, 0);
		if (BrakeLights.mscript_blight != null)
		{
			if (v > 0) BrakeLights.mscript_blight.NoBrake();
			else BrakeLights.mscript_blight.Brake();
		}
	}
}

public class Wheel : MonoBehaviour { }

public class AxisTouchButton : MonoBehaviour
{
	public bool mb_handBrakePressed;

	// Pressed while a touch or the held mouse is on this object's texture.
	void Update()
	{
		Rect area = guiTexture.GetScreenRect();
		bool pressed = Input.GetMouseButton(0) && area.Contains(Input.mousePosition);
		foreach (Touch touch in Input.touches)
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && area.Contains(touch.position)) pressed = true;
		mb_handBrakePressed = pressed;
	}
}

public class ForcedReset : MonoBehaviour
{
	public static ForcedReset mscript_reset;

	void OnEnable() { if (mscript_reset == null) mscript_reset = this; }
	void OnDisable() { if (mscript_reset != null) mscript_reset = null; }

	// Stands the player car upright a little above where it is, same heading, at rest.
	public void ResetVehicle()
	{
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		car.transform.position += Vector3.up * 2;
		car.transform.rotation = Quaternion.Euler(0, car.transform.eulerAngles.y, 0);
		car.rigidbody.velocity = Vector3.zero;
	}
}

public class SimpleActivatorMenu : MonoBehaviour
{
	public static SimpleActivatorMenu mscript_cameraChange;
	public GameObject[] objects;
	int mi_current;

	void OnEnable() { if (mscript_cameraChange == null) mscript_cameraChange = this; }
	void OnDisable() { if (mscript_cameraChange != null) mscript_cameraChange = null; }

	// Activates the next object, the others off.
	public void ChangeCamera()
	{
		mi_current = (mi_current + 1) % objects.Length;
		for (int i = 0; i < objects.Length; i++) objects[i].SetActive(i == mi_current);
	}
}
