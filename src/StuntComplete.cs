using UnityEngine;

public class StuntComplete : MonoBehaviour {
	private Renderer mrend_finish;

	void Start () {
		mrend_finish = gameObject.GetComponent<Renderer>();
	}
	
	/// <summary>
	/// Hides the finish flag and reports a win on the car's first entry; each further entry reports
	/// again.
	/// </summary>
	void OnTriggerEnter (Collider stuntWin)
	{
		//If the win collider collides with the car, it says its over and makes sure the finish flag is invisible
		if(stuntWin.tag == "PlayerBody")
		{
			mrend_finish.enabled = false;
			LevelManager.mscript_levelManager.LevelWinPage(true);
		}
	}
}
