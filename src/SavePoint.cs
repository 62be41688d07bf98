using UnityEngine;

public class SavePoint : MonoBehaviour {

	void Start () {
	
	}
	
	void OnTriggerEnter(Collider _savePoint)
	{
		//If the collider hits the car, it will save the objects postion
		if(_savePoint.tag == "PlayerBody")
		{
			LevelManager.mscript_levelManager.SaveLevelPoint(gameObject.transform);
			// The point is destroyed after saving, so it can save only once per load.
			Destroy(gameObject);
		}
	}
}
