using UnityEngine;

public class StuntLevelFail : MonoBehaviour {

	void Start () {
	
	}
	
	/// <summary>
	/// Any body tagged PlayerBody entering reports a failure, on every entry.
	/// </summary>
	void OnTriggerEnter (Collider stuntFail)
	{
		//This script is used by the water trigger to let you know if you drived to deep in water.
		if(stuntFail.tag == "PlayerBody") //If touching the "water" collider object
		{
			LevelManager.mscript_levelManager.LevelFail(true);
		}
	}
}
