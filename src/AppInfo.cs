/*
 * Reads the saved player name, "Player" when none is saved.
 */
using UnityEngine;

public class AppInfo
{
	public static readonly AppInfo Instance = new AppInfo();

	public string PlayerName
	{
		get { return PlayerPrefs.GetString("PlayerName", "Player"); }
	}
}
