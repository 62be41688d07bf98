using UnityEngine;

public class SetLevelObjectives : MonoBehaviour {

	//My Personal dynamic variables
	public float mf_thisLevelPoints;
	public bool mb_timer;
	public float mf_setTime;
	public Transform mt_startPosi;
	
	/// <summary>
	/// OnEnable runs again each time the object is re-enabled, so the checkpoint and timer are
	/// reset on every enable, not just on load.
	/// </summary>
	void OnEnable () {
		//Performs the starting checkpoint every single time the scene is loaded
		StartCheckPoint();
	}
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	
	public void StartCheckPoint()
	{
		//Informs the Game Manager what the level checkpoints and optionally the timer duration and make sures the car is correct
		GameManager.mstatic_gameManager.mf_CheckPoints = mf_thisLevelPoints;
		// With the timer off, only the start position is set and mf_setTime is ignored.
		if(mb_timer)
		{
			GameManager.mstatic_gameManager.SetTimerInLevel(mf_setTime, mt_startPosi);
		}
		else
		{
			GameManager.mstatic_gameManager.SetStartPosition(mt_startPosi);
		}
	}
}
