// Plays the engine's part: loads a scene, runs the frame loop and feeds touches and clicks from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// One frame is a thirtieth of a second, and "wait" multiplies seconds by 30, so the two must
	/// change together.
	/// </summary>
	const float frameTime = 1.0f / 30;

	public static void Main(string[] args)
	{
		if (args.Length == 0 || !Load(args[0], args.Contains("joystick")))
		{
			Console.WriteLine("usage: game [joystick] | menu");
			Environment.Exit(1);
		}
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Unloads the scene before, builds this one inactive, then activates it.
	/// </summary>
	public static bool Load(string scene, bool joystick = false)
	{
		// Clearing first destroys every root of the scene before, so scenes never stack; an
		// unknown name still clears and builds nothing.
		EngineLoop.Clear();
		if (scene == "game")
		{
			Scenes.Game(joystick);
		}
		else if (scene == "menu")
		{
			Scenes.Menu();
		}
		return scene == "game" || scene == "menu";
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					return;
				case "wait":
					// For example "wait 0.5" rounds 15.0 to 15 frames; zero or a negative time
					// runs none.
					for (int i = (int)Math.Round(float.Parse(words[1]) * 30); i > 0; i--)
					{
						EngineLoop.Frame(frameTime);
					}
					return;
				case "touch":
				case "drag":
				case "release":
					// The lookup order is touch, release, drag, so the trigger entries used are 0,
					// 1 and 2 in that order, not in the order of the cases.
					int entry = Array.IndexOf(new[] { "touch", "release", "drag" }, words[0]);
					Vector2 position = words.Length > 2 ? new Vector2(float.Parse(words[1]), float.Parse(words[2])) : Vector2.zero;
					GameObject.Find("PanelTouch").GetComponent<EventTrigger>().triggers[entry].callback.Invoke(new PointerEventData { position = position });
					return;
				case "stick":
					Stick(words);
					return;
				case "tap":
					Button button = GameObject.Find(words[1])?.GetComponent<Button>();
					if (button)
					{
						button.onClick.Invoke();
					}
					else
					{
						Console.WriteLine("no button " + words[1]);
					}
					return;
				case "show":
					Show();
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
		{
		}
		// Reached for an unknown word and also after a missing argument, a number that does not
		// parse or a missing object, since those exceptions are swallowed above.
		Console.WriteLine("unknown command: " + line);
	}

	static void Stick(string[] words)
	{
		// "stick" alone releases; "stick dx dy" drags to the centre plus that offset, so with
		// radius 50, "stick 25 0" gives a delta of (0.5, 0).
		Joystick joystick = GameObject.Find("Joystick").GetComponent<Joystick>();
		Vector2 center = joystick.transform.position;
		if (words.Length < 3)
		{
			joystick.OnPointerUp(new PointerEventData { position = center });
			return;
		}
		// A press is sent only at the start of a hold, so a run of "stick" commands acts as one
		// continuous drag from the centre.
		if (!joystick.isMovingJoystick)
		{
			joystick.OnPointerDown(new PointerEventData { position = center });
		}
		joystick.OnDrag(new PointerEventData { position = center + new Vector2(float.Parse(words[1]), float.Parse(words[2])) });
	}

	static void Show()
	{
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			Console.WriteLine("text {0} {1} {2}", text.name, text.transform.position, text.text);
		}
		foreach (Player player in UnityEngine.Object.FindObjectsOfType<Player>())
		{
			// The last number counts this tank's segments in Game.chines.
			Console.WriteLine("tank {0} {1} {2} {3:F0} {4}", player.name, player.tag, player.transform.position, player.transform.eulerAngles.z, Game.chines.Count(c => c.ownerPlayer == player));
		}
	}
}
