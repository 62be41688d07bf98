using UnityEngine;

//This gate will break apart when the user vehicle collides with it
public class AirportGate : MonoBehaviour {

    //This function detect collision with the user vehicle
	void OnCollisionEnter (Collision _break)
	{

		// A hit from either tag breaks the gate, whether it lands on the car body collider or on
		// the player root.
		if (_break.gameObject.tag == "PlayerBody" || _break.gameObject.tag == "Player")
		{
            //Play hit sound
            AudioSource.PlayClipAtPoint(SoundsManager._instance._hitSound, Vector3.zero);

            //Add the rigid body to the empty game object
			this.gameObject.AddComponent<Rigidbody>();
            //Mass of the rigid body will be 0 to create piece effect
			this.gameObject.rigidbody.mass = 0;
		}
	}

}
