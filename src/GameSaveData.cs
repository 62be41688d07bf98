/*
 * Holds the key strings for saved values; prefs_driven is the key DisplayDrivenDistance reads with
 * PlayerPrefs.GetFloat. Keys must stay unique and unchanged, or previously saved values are no
 * longer found.
 */
using UnityEngine;

public static class GameSaveData
{
	//  High Score Store
	public static string prefs_score = "z1";
	public static  string prefs_unlockedLevels = "z2",  prefs_unlockedCars = "z3";
	public static string prefs_driven = "HOME",  prefs_legend = "poor",  prefs_chckPoint = "none";
	public static string prefs_v1 = "c1",  prefs_v2 = "c2",  prefs_v3 = "c3",  prefs_v4 = "c4",  prefs_v5 = "c5",  prefs_v6 = "c6",  prefs_v7 = "c7",  prefs_v8 = "c8",  prefs_v9 = "c9",  prefs_v10 = "c10";
}
