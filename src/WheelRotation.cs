using UnityEngine;

public class WheelRotation : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 200 degrees per second about the local x axis, whatever the frame rate.
        transform.Rotate(Vector3.right * Time.deltaTime * 200);
	}
}
