using System;
using System.IO;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the example as a player would: a launch, then commands; each returns what was printed.
/// </summary>
public static class Play
{
	public static string Launch (bool fresh = false)
	{
		if (fresh) {
			PlayerPrefs.DeleteAll ();
			File.Delete (PlayerPrefs.path);
			NotificationManager.CancelAll ();
		}
		return Printed (Game.Boot);
	}

	/// <summary>
	/// A first launch with these prefs set, then Play, up to the game's first frames.
	/// </summary>
	public static void EnterGame (params (string key, int value)[] prefs)
	{
		Launch (fresh: true);
		Array.ForEach (prefs, p => PlayerPrefs.SetInt (p.key, p.value));
		Run ("click Play", "wait 0.5");
	}

	public static T Get<T> ()
	{
		return UnityEngine.Object.FindObjectsOfType<T> ()[0];
	}

	public static string Run (params string[] commands)
	{
		return Printed (() => Array.ForEach (commands, c => Game.Run (c)));
	}

	private static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
