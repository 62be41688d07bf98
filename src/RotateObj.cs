using UnityEngine;

public class RotateObj : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//The script helps rotate the star pickup
		transform.Rotate(Vector3.up * Time.deltaTime * 80);
	}
}
