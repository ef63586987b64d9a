using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene of the example from a fresh start and runs its commands.
/// </summary>
static class Play
{
	public static void Load(string scene, bool joystick = false)
	{
		PlayerPrefs.DeleteAll();
		Billing.answerPaid = false;
		Time.timeScale = 1;
		UnityEngine.Random.InitState(1);
		Host.Load(scene, joystick);
	}

	/// <summary>
	/// The arena with no bots or resources but those a test places.
	/// </summary>
	public static Game Arena(bool joystick = false)
	{
		Load("game", joystick);
		Game.instance.countBots = 0;
		Game.instance.countResources = 0;
		Run("wait 0.1");
		return Game.instance;
	}

	public static Player Bot(float x, float y)
	{
		Player bot = UnityEngine.Object.Instantiate(Game.instance.prefabBot);
		bot.transform.position = new Vector3(x, y);
		return bot;
	}

	/// <summary>
	/// What the commands wrote.
	/// </summary>
	public static string Run(params string[] commands)
	{
		return Output(() => Array.ForEach(commands, Host.Execute));
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString().Trim();
	}
}
