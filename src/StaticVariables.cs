/*
 * Game settings and progress flags held as static fields, so every caller reads and writes the
 * same values for the whole run.
 */
using UnityEngine;

//A class to store public variables
public static class StaticVariables {

	public static bool forMobile;
	
	/// <summary>
	/// The three control flags are independent; nothing here keeps exactly one of them set.
	/// </summary>
	public static bool sv_tiltControl;
	public static bool sv_steeringControl;
	public static bool sv_btnController;
	
	public static bool sv_levelComplete;
	public static bool sv_levelFailed;
	
	/// <summary>
	/// String fields stay null until some code assigns them.
	/// </summary>
	public static string sv_gameModeSelected;
	public static string sv_selectedGame;
	
	public static string sv_carSelected;
	/// <summary>
	/// Numeric fields start at zero and bool fields at false.
	/// </summary>
	public static int sv_currentLevel;
	public static string sv_levelName;
	public static bool sv_levelTypeStunt;
	public static string sv_LoadScene;
	public static bool sv_cameraInPosi;
	public static int sv_carSelectedNumber;
	public static bool sv_tutorialSeen;
	public static bool sv_aboutPressed;
	public static bool sv_rateNow;

	public static bool sv_drivingTestPassed;
	public static bool sv_noviceDriver;
	public static bool sv_mediocreDriver;
	public static bool sv_proDriver;
	
	public static bool sv_noviceTH;
	public static bool sv_mediocreTH;
	public static bool sv_lengendryTH;

	public static bool sv_allCarsUnlocked;
	public static bool sv_allLevelsComplete;
	
	public static bool sv_checkpointCollector;

}
