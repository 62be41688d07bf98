/*
 * Moves the camera toward a point distance units behind the target along a smoothed yaw that
 * follows the target's heading. It does this only while StaticVariables.sv_cameraInPosi is true.
 */
using UnityEngine;

public class InCamera : MonoBehaviour
{
	public Transform target;
	public float smooth = 3;
	public float distance = 5;
	private float yVelocity = 2;
	
	void Update ()
	{
		// yVelocity is passed by ref so SmoothDampAngle can carry its rate of change from one
		// frame to the next.
		float wantedAngle = Mathf.SmoothDampAngle (this.transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
		
		Vector3 wantedPosition = target.position;
		wantedPosition += Quaternion.Euler (0, wantedAngle, 0) * new Vector3 (0, 0, - distance);
		
		if(StaticVariables.sv_cameraInPosi == true)
		  transform.position = Vector3.Lerp (transform.position, wantedPosition, smooth * Time.deltaTime * 5);
	}
}
