// Stand-in for the Unity engine's camera, 2D colliders, time, saved preferences and logging.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// An orthographic camera over a fixed screen size.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		/// <summary>
		/// The screen is fixed at 960 by 540 here, whereas Unity reports the real viewport size.
		/// </summary>
		public int pixelWidth = 960;
		public int pixelHeight = 540;

		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
		}

		float PixelsPerUnit
		{
			get { return pixelHeight / (2 * orthographicSize); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) * PixelsPerUnit + pixelWidth / 2f, (position.y - c.y) * PixelsPerUnit + pixelHeight / 2f, position.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - pixelWidth / 2f) / PixelsPerUnit + c.x, (position.y - pixelHeight / 2f) / PixelsPerUnit + c.y, c.z + position.z);
		}
	}

	/// <summary>
	/// A box of the given size around the transform's position.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public class Sprite : Object
	{
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static bool isEditor
		{
			// Always false here; Unity gives true when running inside the editor.
			get { return false; }
		}

		public static void Quit()
		{
			Environment.Exit(0);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in a file in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		const string fileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(fileName) ? File.ReadAllLines(fileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return HasKey(key) ? int.Parse(Values[key]) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return HasKey(key) ? Values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			// Only this call writes the file, whereas Unity also writes preferences when the
			// application quits.
			File.WriteAllLines(fileName, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Does nothing here; Unity adds the named component along with the marked one.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName)
		{
		}
	}
}
