/*
 * Shows the latest kill or crash as the text's only line and logs it; Awake makes this the shared
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chat : MonoBehaviour
{
	public static Chat instance;
	public Text text;

	void Awake()
	{
		instance = this;
	}

	public void Print(Player killer, Player victim)
	{
		Show(killer.PlayerName + " killed " + victim.PlayerName);
	}

	public void PrintHeroDie(Player player)
	{
		Show(player.PlayerName + " crashed");
	}

	void Show(string line)
	{
		text.text = line;
		Debug.Log(line);
	}
}
