using System;
using UnityEngine;

/// <summary>
/// The player's level, experience and gold, saved in PlayerPrefs.
/// </summary>
public static class AchievementsManager
{
	public const int MaxLevel = 99;
	private const string keyLevel = "AchievementsManager_Level";
	private const string keyXP = "AchievementsManager_XP";
	private const string keyGold = "AchievementsManager_Gold";

	public static event Action<int> OnLevelUp;

	public static int CurrentLvl
	{
		get { return PlayerPrefs.GetInt(keyLevel, 0); }
		private set { PlayerPrefs.SetInt(keyLevel, value); }
	}

	public static int XP
	{
		get { return PlayerPrefs.GetInt(keyXP, 0); }
		private set { PlayerPrefs.SetInt(keyXP, value); }
	}

	public static int Gold
	{
		get { return PlayerPrefs.GetInt(keyGold, 0); }
		private set { PlayerPrefs.SetInt(keyGold, value); }
	}

	public static int XPToNextLevel
	{
		get { return XPForLevel(CurrentLvl) - XP; }
	}

	static int XPForLevel(int level)
	{
		return 10 * (level + 1);
	}

	/// <summary>
	/// Levels up while the XP reaches the next level, raising OnLevelUp for each level.
	/// </summary>
	public static void AddXP(int xp)
	{
		XP += xp;
		while (CurrentLvl < MaxLevel && XP >= XPForLevel(CurrentLvl))
		{
			XP -= XPForLevel(CurrentLvl);
			CurrentLvl++;
			PlayerPrefs.Save();
			if (OnLevelUp != null)
			{
				OnLevelUp(CurrentLvl);
			}
		}
		PlayerPrefs.Save();
	}

	public static void AddGold(int gold)
	{
		Gold += gold;
		PlayerPrefs.Save();
	}
}
