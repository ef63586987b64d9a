/*
 * Picks one of eight bot names at random; the int Range excludes its top, so each index is valid.
 */
using UnityEngine;

namespace Multiplayer
{
	/// <summary>
	/// Names for the bots.
	/// </summary>
	public class Users
	{
		public static readonly Users Instance = new Users();
		private readonly string[] names = { "Rex", "Tiger", "Panzer", "Bolt", "Viper", "Rhino", "Hawk", "Storm" };

		public string GetPlayer()
		{
			return names[Random.Range(0, names.Length)];
		}
	}
}
