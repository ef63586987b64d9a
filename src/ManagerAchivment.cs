/*
 * Turns kills and pick-ups into experience through AchievementsManager and keeps the total
 * distance driven in PlayerPrefs.
 */
using UnityEngine;

public class ManagerAchivment : MonoBehaviour
{
	private const string keyMeters = "ManagerAchivment_Meters";
	public static ManagerAchivment instance;
	public int xpForTank = 5;
	public int xpForResource = 1;

	public static int Meters
	{
		get { return PlayerPrefs.GetInt(keyMeters, 0); }
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// A kill when isTank, else a pick-up.
	/// </summary>
	public void OnTankBrought(bool isTank)
	{
		AchievementsManager.AddXP(isTank ? xpForTank : xpForResource);
	}

	public void OnDriveMeters(int meters)
	{
		// Adds to the saved total and writes it at once.
		PlayerPrefs.SetInt(keyMeters, Meters + meters);
		PlayerPrefs.Save();
	}
}
