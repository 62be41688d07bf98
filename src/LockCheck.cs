using UnityEngine;

//this script is found in the distance counter
public class LockCheck : MonoBehaviour {
	
	//we use this so the player can unlock the right amount of cars 
	//and also levels
	//for the right distance travelled for unlocking to be fixed 
	//with the distance counter which is ingame
	//if player has reset then it will also reset the locks throughout the game
	private float mf_distDriven;

	// Use this for initialization
	void Start () {
		//here we read the saved distance the player has travelled
		mf_distDriven =PlayerPrefs.GetFloat(GameSaveData.prefs_driven); 
			
		//we call the method that updates the locks
		CheckingDistanceTravelled();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//function to check on what distance the player has travelled to make sure he unlocks the right amount of cars
	//and levels
	void CheckingDistanceTravelled()
	{
		// Each threshold is checked separately, so one run can unlock several cars. The thresholds
		// are not in rising order by car number.
		if(mf_distDriven >= 100){PlayerPrefs.SetInt(GameSaveData.prefs_v2,1);}
		if(mf_distDriven >= 500){PlayerPrefs.SetInt(GameSaveData.prefs_v3,1);}
		if(mf_distDriven >= 2000){PlayerPrefs.SetInt(GameSaveData.prefs_v4,1);
			// The unlocked-car count is set to 10 once 2000 has been driven.
			PlayerPrefs.SetInt(GameSaveData.prefs_unlockedCars, 10);}
		
		if(mf_distDriven >= 50){PlayerPrefs.SetInt(GameSaveData.prefs_v5,1);}
		if(mf_distDriven >= 250){PlayerPrefs.SetInt(GameSaveData.prefs_v6,1);}
		if(mf_distDriven >= 600){PlayerPrefs.SetInt(GameSaveData.prefs_v7,1);}
		if(mf_distDriven >= 400){PlayerPrefs.SetInt(GameSaveData.prefs_v8,1);}
		if(mf_distDriven >= 1000){PlayerPrefs.SetInt(GameSaveData.prefs_v9,1);}
		if(mf_distDriven >= 1450){PlayerPrefs.SetInt(GameSaveData.prefs_v10,1);}
		
		
	}
}
