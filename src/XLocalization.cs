using System.Collections.Generic;

public static class XLocalization
{
	private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "Level", "Level" },
		{ "My tank in the game Tanks.io", "My tank in the game Tanks.io" }
	};

	/// <summary>
	/// The key itself where the table has no text for it.
	/// </summary>
	public static string Get(string key)
	{
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
