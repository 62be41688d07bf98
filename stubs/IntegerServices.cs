// Stand-ins for the studio's game-services, in-app and ads wrappers (IntegerPGS, IntegerInApps,
// IntegerAdsManager): they keep what they are given and print a line for each call. The promo
// popup refuses every code.
using System.Collections.Generic;
using UnityEngine;

public class IntegerPGS
{
	static IntegerPGS ms_instance;
	public static IntegerPGS Instance { get { return ms_instance ?? (ms_instance = new IntegerPGS()); } }

	public string[] AchievementIDs = { "ach_0", "ach_1", "ach_2", "ach_3", "ach_4", "ach_5", "ach_6", "ach_7", "ach_8", "ach_9" };
	public readonly List<string> unlocked = new List<string>();
	public long bestScore;

	public void UnlockAchievement(string id)
	{
		if (!unlocked.Contains(id)) unlocked.Add(id);
		Debug.Log("[game services] achievement unlocked: " + id);
	}

	public void SubmitScore(long score)
	{
		if (score > bestScore) bestScore = score;
		Debug.Log("[game services] score submitted: " + score);
	}

	public void ShowLeaderBoard() { Debug.Log("[game services] leaderboard, best score " + bestScore); }
	public void ShowAchievements() { Debug.Log("[game services] achievements: " + string.Join(", ", unlocked)); }
}

public class IntegerInApps
{
	static IntegerInApps ms_instance;
	public static IntegerInApps Instance { get { return ms_instance ?? (ms_instance = new IntegerInApps()); } }

	public string[] allSkus = { "sku_0", "sku_1", "sku_2", "sku_3", "sku_4", "sku_5", "sku_6", "sku_7", "sku_8", "sku_9" };
}

public class IntegerAdsManager
{
	static IntegerAdsManager ms_instance;
	public static IntegerAdsManager Instance { get { return ms_instance ?? (ms_instance = new IntegerAdsManager()); } }

	public void ShowPopupAd(GameState state) { Debug.Log("[ads] popup ad: " + state); }
	public void ShowAd(GameState state) { Debug.Log("[ads] ad: " + state); }
	public void HidePopupAd() { Debug.Log("[ads] popup ad hidden"); }
	public void Share() { Debug.Log("[ads] share"); }
	public void ShowRatePopup() { Debug.Log("[ads] rate popup"); }
	public void ShowMoreGames() { Debug.Log("[ads] more games"); }
	public void ShowPromoPopup(string message) { Debug.Log("[ads] promo popup \"" + message + "\": code refused"); }
}
