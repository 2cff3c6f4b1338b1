// Stand-in for Unity's settings and services: PlayerPrefs kept in a file in the current folder,
// Screen, Display, QualitySettings, AudioListener, Debug and Application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Ints and floats are kept apart, so GetFloat of an int key gives 0.
	/// </summary>
	public static class PlayerPrefs
	{
		public const string path = "playerprefs.txt";
		private static Dictionary<string, int> ints;
		private static Dictionary<string, float> floats;

		private static void Load ()
		{
			if (ints != null)
				return;
			ints = new Dictionary<string, int> ();
			floats = new Dictionary<string, float> ();
			if (!File.Exists (path))
				return;
			foreach (string[] line in File.ReadAllLines (path).Select (l => l.Split ('\t'))) {
				if (line[0] == "int")
					ints[line[1]] = int.Parse (line[2], CultureInfo.InvariantCulture);
				else
					floats[line[1]] = float.Parse (line[2], CultureInfo.InvariantCulture);
			}
		}

		public static bool HasKey (string key)
		{
			Load ();
			return ints.ContainsKey (key) || floats.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			Load ();
			int v;
			return ints.TryGetValue (key, out v) ? v : 0;
		}

		public static float GetFloat (string key)
		{
			Load ();
			float v;
			return floats.TryGetValue (key, out v) ? v : 0f;
		}

		public static void SetInt (string key, int value)
		{
			Load ();
			floats.Remove (key);
			ints[key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			Load ();
			ints.Remove (key);
			floats[key] = value;
		}

		public static void DeleteAll ()
		{
			ints = new Dictionary<string, int> ();
			floats = new Dictionary<string, float> ();
		}

		public static void Save ()
		{
			Load ();
			File.WriteAllLines (path, ints.Select (p => "int\t" + p.Key + "\t" + p.Value)
				.Concat (floats.Select (p => "float\t" + p.Key + "\t" + p.Value.ToString (CultureInfo.InvariantCulture))));
		}
	}

	public static class Screen
	{
		private static int requestedWidth = -1, requestedHeight;

		/// <summary>
		/// The display's size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }

		/// <summary>
		/// The resolution that a frame's end applied, for the host to show.
		/// </summary>
		public static int appliedWidth { get; private set; }
		public static int appliedHeight { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			requestedWidth = width;
			requestedHeight = height;
		}

		internal static void Apply ()
		{
			if (requestedWidth < 0)
				return;
			appliedWidth = requestedWidth;
			appliedHeight = requestedHeight;
			requestedWidth = -1;
		}
	}

	/// <summary>
	/// The display, whose size no SetResolution changes.
	/// </summary>
	public class Display
	{
		public static Display main { get; } = new Display ();

		public int systemWidth { get { return Screen.width; } }
		public int systemHeight { get { return Screen.height; } }
	}

	public static class QualitySettings
	{
		private static int level;

		public static void SetQualityLevel (int index) { level = index; }
		public static int GetQualityLevel () { return level; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static event Action quitting;

		/// <summary>
		/// Saves the prefs and tells the host to end.
		/// </summary>
		public static void Quit ()
		{
			PlayerPrefs.Save ();
			quitting?.Invoke ();
		}
	}
}
