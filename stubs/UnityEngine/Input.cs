// Stands in for the Unity engine (not Unity's code): the mouse and touches, which the host sets
// before a frame, and PlayerPrefs, kept in a plain text file, one key=value a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// Set by the host.
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount => touches.Count;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	// In PlayerPrefs.txt in the working directory, or the file that PLAYERPREFS_FILE names.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string File => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (System.IO.File.Exists(File))
					{
						foreach (string line in System.IO.File.ReadAllLines(File))
						{
							int split = line.IndexOf('=');
							if (split > 0)
							{
								values[line.Substring(0, split)] = line.Substring(split + 1);
							}
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static int GetInt(string key) => Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;

		public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : "";

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			System.IO.File.WriteAllLines(File, lines);
		}
	}
}
