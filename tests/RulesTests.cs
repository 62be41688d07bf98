/*
 * Checks the rules under the jobs by building scenes that hold only the script under test. Each
 * test seeds PlayerPrefs or statics, steps frames, calls the script through its static instance,
 * then checks IntegerPGS's unlocked list, prefs or StaticVariables flags. A frame is stepped after
 * Build before the script is driven.
 */
using UnityEngine;
using Xunit;

// Rules the jobs rest on, through the scripts on the few objects a test needs.
public class RulesTests : GameTest
{
	static void Handler() { Build(() => new GameObject("AchievementHandler").AddComponent<AchievementHandler>()); }

	/// <summary>
	/// One DistanceDriven call awards one tier per frame: one after the first frame, four after
	/// three more, and still four after two more.
	/// </summary>
	[Fact]
	public void AchievementHandlerAwardsOneDistanceTierPerFrame()
	{
		Handler();
		Frames(1);
		AchievementHandler.mscript_achievements.DistanceDriven(900000);	// 900 km
		Frames(1);
		Assert.Equal(new[] { "sku_0" }, IntegerPGS.Instance.unlocked);
		Frames(3);
		Assert.Equal(new[] { "sku_0", "sku_1", "sku_2", "sku_3" }, IntegerPGS.Instance.unlocked);
		Frames(2);
		Assert.Equal(4, IntegerPGS.Instance.unlocked.Count);
	}

	/// <summary>
	/// The saved distance and score set the tier flags at start without unlocking anything. A later
	/// drive of 500000 then unlocks only sku_3, the tier the restore did not mark.
	/// </summary>
	[Fact]
	public void AchievementHandlerRestoresSavedTiersWithoutAwarding()
	{
		PlayerPrefs.SetFloat(GameSaveData.prefs_driven, 400);
		PlayerPrefs.SetFloat(GameSaveData.prefs_score, 60000);
		Handler();
		Frames(3);
		Assert.Empty(IntegerPGS.Instance.unlocked);
		Assert.True(StaticVariables.sv_mediocreDriver && StaticVariables.sv_noviceTH && !StaticVariables.sv_proDriver);
		AchievementHandler.mscript_achievements.DistanceDriven(500000);
		Frames(1);
		Assert.Equal(new[] { "sku_3" }, IntegerPGS.Instance.unlocked);
	}

	/// <summary>
	/// With 450 saved, each car key is expected to read the value at the same position in unlocked.
	/// </summary>
	[Fact]
	public void LockCheckUnlocksTheCarsOfTheSavedDistance()
	{
		PlayerPrefs.SetFloat(GameSaveData.prefs_driven, 450);
		Build(() => new GameObject("LockCheck").AddComponent<LockCheck>());
		Frames(1);
		string[] keys = { GameSaveData.prefs_v2, GameSaveData.prefs_v3, GameSaveData.prefs_v4, GameSaveData.prefs_v5, GameSaveData.prefs_v6,
			GameSaveData.prefs_v7, GameSaveData.prefs_v8, GameSaveData.prefs_v9, GameSaveData.prefs_v10 };
		int[] unlocked = { 1, 0, 0, 1, 1, 0, 1, 0, 0 };
		Assert.Equal(unlocked, System.Array.ConvertAll(keys, PlayerPrefs.GetInt));
		Assert.Equal(0, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedCars));
	}

	/// <summary>
	/// The 35 calls pass 1 to 18 and then 1 to 17 with no award; the next two calls bring ach_7,
	/// and its line is printed once. Once sv_levelComplete is set, calling 5 leaves marker 4
	/// switched off.
	/// </summary>
	[Fact]
	public void CheckPointManagerSwitchesMarkersAndAwardsTheCollectorOnce()
	{
		GameObject[] markers = new GameObject[18];
		Build(() =>
		{
			for (int i = 0; i < 18; i++) markers[i] = new GameObject("Marker" + i);
			new GameObject("CheckPointManager").AddComponent<CheckPointManager>().mg_checkPoint = markers;
		});
		Assert.True(markers[0].activeSelf && !markers[1].activeSelf && !markers[4].activeSelf && markers[5].activeSelf);
		Frames(1);
		for (int i = 0; i < 35; i++) CheckPointManager.mscript_chckpnt.CheckPointControl(i % 18 + 1);
		Assert.Empty(IntegerPGS.Instance.unlocked);
		CheckPointManager.mscript_chckpnt.CheckPointControl(2);
		CheckPointManager.mscript_chckpnt.CheckPointControl(3);
		Assert.Equal(new[] { "ach_7" }, IntegerPGS.Instance.unlocked);
		Assert.Equal(1, Count("CheckPoint collector"));
		StaticVariables.sv_levelComplete = true;
		markers[4].SetActive(false);
		CheckPointManager.mscript_chckpnt.CheckPointControl(5);
		Assert.False(markers[4].activeSelf);
	}
}
