/*
 * Tracks a running distance total and score thresholds, sets milestone flags in StaticVariables
 * and unlocks achievements through IntegerPGS using ids from IntegerInApps.Instance.allSkus. Start
 * loads the stored distance and flags milestones already reached, then Update keeps calling
 * CheckAchievements while any distance flag is still false. DistanceDriven grows the total in
 * memory, and addToPrefs writes it back under the key Start reads, so the total carries over only
 * once addToPrefs has run.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour 
{
	
	/// <summary>
	/// Running distance total, seeded from PlayerPrefs in Start and grown by DistanceDriven.
	/// </summary>
	private float mf_achvDist;
	private float mf_checkDist;
	private float mf_checkScore;
	private float mf_distTravelled;
	public static AchievementHandler mscript_achievements;
	
	private void OnEnable()
	{
		if(mscript_achievements == null)
		{
			mscript_achievements = this;
		}
	}
	
	private void OnDisable()
	{
		if(mscript_achievements != null)
		{
			mscript_achievements = null;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		mf_achvDist = PlayerPrefs.GetFloat(GameSaveData.prefs_driven);
		CheckCompletion();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polling stops once all five distance flags are set; the treasure hunter and level flags
		// play no part in this test.
		if(!StaticVariables.sv_drivingTestPassed || !StaticVariables.sv_noviceDriver ||
			!StaticVariables.sv_mediocreDriver || !StaticVariables.sv_proDriver ||
			!StaticVariables.sv_allCarsUnlocked)
		{
			CheckAchievements();
		}
	}
	
	/// <summary>
	/// The else-if chain unlocks at most one milestone per call, so a total past several thresholds
	/// catches up over successive frames: at 400 with every flag false, one call sets the driving
	/// test flag, the next the novice flag, the next the mediocre flag.
	/// </summary>
	public void CheckAchievements()
	{
		if(mf_achvDist >= 50f && !StaticVariables.sv_drivingTestPassed)
		{
			StaticVariables.sv_drivingTestPassed = true;
			print("Driving Test passed");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[0]);
		}
		else if(mf_achvDist >= 150f && !StaticVariables.sv_noviceDriver)
		{
			StaticVariables.sv_noviceDriver = true;
			print("Novice Driver");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[1]);
		}
		else if(mf_achvDist >= 350f && !StaticVariables.sv_mediocreDriver)
		{
			StaticVariables.sv_mediocreDriver = true;
			print("Mediocre Driver");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[2]);
		}
		else if(mf_achvDist >= 800f && !StaticVariables.sv_proDriver)
		{
			StaticVariables.sv_proDriver = true;
			print("Pro Driver");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[3]);
		}
		else if(mf_achvDist >= 2000f && !StaticVariables.sv_allCarsUnlocked)
		{
			StaticVariables.sv_allCarsUnlocked = true;
			print("All Car unlocked");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[8]);
		}
	}
	
	/// <summary>
	/// Also one unlock per call: a score of 130000 with both flags false sets only the novice flag,
	/// and the mediocre one waits for a later call.
	/// </summary>
	public void DaimondAchievements(float _daimondScore)
	{
		if(_daimondScore >= 50000 && !StaticVariables.sv_noviceTH)
		{
			StaticVariables.sv_noviceTH = true;
			print("Novice Treasure Hunter");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[4]);
		}
		else if(_daimondScore >= 125000f && !StaticVariables.sv_mediocreTH)
		{
			StaticVariables.sv_mediocreTH = true;
			print("Mediocre Treasure Hunter");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[5]);
		}
	}
	
	public void CompletedAllLevels()
	{
		if(!StaticVariables.sv_allLevelsComplete)
		{
			// Unlock Achievement for all levels complete
			print("Game Complete Achievement");
			IntegerPGS.Instance.UnlockAchievement(IntegerInApps.Instance.allSkus[9]);
		}
	}
	
	/// <summary>
	/// Each threshold is tested on its own here, so every milestone already reached is flagged at
	/// once, and no unlock calls are made.
	/// </summary>
	private void CheckCompletion()
	{
		mf_checkDist = PlayerPrefs.GetFloat(GameSaveData.prefs_driven);
		mf_checkScore = PlayerPrefs.GetFloat(GameSaveData.prefs_score);
		
		Debug.Log("Check Distance: " + mf_checkDist);
		Debug.Log("Check Score: " + mf_checkScore);
		
		
		if(mf_checkDist >= 50f )
		{
			StaticVariables.sv_drivingTestPassed = true;
			print("Driving Test passed");
		}
		if(mf_checkDist >= 150f)
		{
			StaticVariables.sv_noviceDriver = true;
			print("Novice Driver");
		}
		if(mf_checkDist >= 350f)
		{
			StaticVariables.sv_mediocreDriver = true;
			print("Mediocre Driver");
		}
		if(mf_checkDist >= 800f)
		{
			StaticVariables.sv_proDriver = true;
			print("Pro Driver");
		}
		if(mf_checkDist >= 2000f)
		{
			StaticVariables.sv_allCarsUnlocked = true;
			print("All Car unlocked");
		}
		if(mf_checkScore >= 50000f)
		{
			StaticVariables.sv_noviceTH = true;
			print("Novice Treasure Hunter");
		}
		if(mf_checkScore >= 125000f)
		{
			StaticVariables.sv_mediocreTH = true;
			print("Mediocre Treasure Hunter");
		}
		if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) >= 11 )
		{
			StaticVariables.sv_allLevelsComplete = true;
			print("All levels complete");
		}
	}
	
	public void DistanceDriven(float dist)
	{
		// The incoming value is divided by 1000 before it is added, so a dist of 2500 adds 2.5.
		mf_achvDist += (dist / 1000f);
	}
	
	public void addToPrefs()
	{
		PlayerPrefs.SetFloat(GameSaveData.prefs_driven, mf_achvDist);
	}
}
