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
