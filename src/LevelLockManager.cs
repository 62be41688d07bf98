using UnityEngine;

public class LevelLockManager : MonoBehaviour {
	
	//we hold all the locks on our money and select screen
	public MeshRenderer[] mrend_lock;
	
	// Use this for initialization
	void Start () {
		//we set the locks according to the levels the player has unlocked
		SetLocks();
	}//end of start function
	
	//function thats sets the locks on or off according to the level unlocked by the player
	public void SetLocks()
	{
		
		// The branches are checked in rising order, so only the first match runs. A count of 3
		// unlocks locks 0-1, and 10 or more unlocks locks 0-8.
		if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 2)
		{
		// Locks are only ever switched off here, never back on. The array needs at least nine
		// entries for the highest branches.
		mrend_lock[0].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 3)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 4)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		mrend_lock[2].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 5)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		mrend_lock[2].enabled = false;
		mrend_lock[3].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 6)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		mrend_lock[2].enabled = false;
		mrend_lock[3].enabled = false;
		mrend_lock[4].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 7)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		mrend_lock[2].enabled = false;
		mrend_lock[3].enabled = false;
		mrend_lock[4].enabled = false;
		mrend_lock[5].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 8)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		mrend_lock[2].enabled = false;
		mrend_lock[3].enabled = false;
		mrend_lock[4].enabled = false;
		mrend_lock[5].enabled = false;
		mrend_lock[6].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)<= 9)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		mrend_lock[2].enabled = false;
		mrend_lock[3].enabled = false;
		mrend_lock[4].enabled = false;
		mrend_lock[5].enabled = false;
		mrend_lock[6].enabled = false;
		mrend_lock[7].enabled = false;
		}
		
		else if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels)>= 10)
		{
		mrend_lock[0].enabled = false;
		mrend_lock[1].enabled = false;
		mrend_lock[2].enabled = false;
		mrend_lock[3].enabled = false;
		mrend_lock[4].enabled = false;
		mrend_lock[5].enabled = false;
		mrend_lock[6].enabled = false;
		mrend_lock[7].enabled = false;
		mrend_lock[8].enabled = false;
		}
		
		
		
	}
}//end of class function
