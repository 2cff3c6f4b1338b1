/*
 * Checks the menu scene through Play.Launch: a fresh launch seeds the default PlayerPrefs, applies
 * the saved resolution and quality, shows the language panel after 1 s and schedules one repeating
 * reminder. A launch that is not fresh keeps the prefs and the existing reminder. Other tests
 * cover language flags, the settings ticks, the loading bar and Exit, which must save before the
 * host ends.
 */
using System;
using System.IO;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchSeedsPrefsAppliesSettingsOpensLanguagesAndSchedulesTheReminder ()
	{
		Play.Launch (fresh: true);
		Assert.Equal (new[] { 0, 1, 1, 0, 0, 0, 0, 0, 0, 1, 1 }, Array.ConvertAll (new[] { "Language", "Level", "Upgrade", "CurrentExp", "Vitality", "Strenght",
			"Dexterity", "QuestActive", "QuestProgress", "Resolution", "Quality" }, PlayerPrefs.GetInt));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("Sound"));
		// Resolution 1 shows 1632 x 918, 0.85 of the 1920 x 1080 display; Res0 below gives 0.75,
		// which is 1440 x 810.
		Assert.Contains ("Resolution 1632 x 918, quality 1", Play.Run ("look"));
		Assert.False (GameObject.Find ("LanguagePanel"));
		Play.Run ("wait 1");
		// The language panel is absent at launch and shows after 1 s.
		Assert.True (GameObject.Find ("LanguagePanel"));
		NotificationParams reminder = Assert.Single (NotificationManager.scheduled);
		Assert.Equal (("It's War Time", "Play Now!", true), (reminder.Title, reminder.Message, reminder.Repeat));
		Assert.Equal (TimeSpan.FromHours (12), reminder.Delay);
		Assert.Equal (TimeSpan.FromHours (12), reminder.RepeatInterval);

		PlayerPrefs.SetInt ("Level", 7);
		// A launch that is not fresh must not reseed Level, reschedule the reminder or show the
		// language panel again.
		Play.Launch ();
		Play.Run ("wait 2");
		Assert.Equal (7, PlayerPrefs.GetInt ("Level"));
		Assert.Same (reminder, Assert.Single (NotificationManager.scheduled));
		Assert.False (GameObject.Find ("LanguagePanel"));
	}

	[Fact]
	public void AFlagSetsTheLanguageTextsAndReminderOnce ()
	{
		Play.Launch (fresh: true);
		string menu = Play.Run ("wait 1", "click Flag1", "look");
		Assert.Contains ("ActiveFlag: Flag1", menu);
		Assert.Contains ("PlayText: Jugar", menu);
		Assert.Equal (1, PlayerPrefs.GetInt ("Language"));
		NotificationParams reminder = Assert.Single (NotificationManager.scheduled);
		Assert.Equal ("Es tiempo de guerra...", reminder.Title);

		// Clicking the flag that is already active keeps the same reminder object; another flag
		// replaces it with one in the new language.
		Play.Run ("click Flag1");
		Assert.Same (reminder, Assert.Single (NotificationManager.scheduled));
		Play.Run ("click Flag2");
		Assert.Equal ("Играть Cейчас!", Assert.Single (NotificationManager.scheduled).Message);
		// Language 2 is saved, so the next launch shows the Russian texts.
		Play.Launch ();
		Assert.Contains ("ExitText: Выход", Play.Run ("look"));
	}

	[Fact]
	public void SettingsMoveTheirTicksApplyAndHoldAtTheNextLaunch ()
	{
		Play.Launch (fresh: true);
		Assert.Contains ("Resolution 1440 x 810, quality 2", Play.Run ("click Res0", "click Quality2", "look"));
		Assert.Equal (new Vector2 (-155.8f, -35.3f), GameObject.Find ("ResolutionTick").GetComponent<RectTransform> ().anchoredPosition);
		// Each tick moves to the anchored position of the chosen option, and the next launch
		// restores it from the saved index.
		Assert.Equal (new Vector2 (155.8f, -35.3f), GameObject.Find ("QualityTick").GetComponent<RectTransform> ().anchoredPosition);
		Assert.Equal ((0, 2), (PlayerPrefs.GetInt ("Resolution"), PlayerPrefs.GetInt ("Quality")));

		Play.Launch ();
		Assert.Contains ("Resolution 1440 x 810, quality 2", Play.Run ("look"));
		Assert.Equal (new Vector2 (-155.8f, -35.3f), GameObject.Find ("ResolutionTick").GetComponent<RectTransform> ().anchoredPosition);
	}

	[Fact]
	public void PlayShowsTheLoadingBarThenTheGame ()
	{
		Play.Launch (fresh: true);
		string loading = Play.Run ("click Play", "wait 0.03", "look");
		Assert.Contains ("LoadingText: Loading...", loading);
		// 0.03 s after Play the slider reads 0.3, and by 0.2 s later the menu is gone.
		Assert.Contains ("LoadingSlider: 0.3", loading);
		Play.Run ("wait 0.2");
		Assert.False (GameObject.Find ("Menu"));
	}

	[Fact]
	public void ExitSavesTheVolumeAndEnds ()
	{
		Play.Launch (fresh: true);
		AudioListener.volume = 0.4f;
		// Game.Run returns false once Exit quits, and the quit writes the volume into the prefs
		// file as a float line.
		Assert.False (Game.Run ("click Exit"));
		Assert.Contains ("float\tSound\t0.4", File.ReadAllText (PlayerPrefs.path));
	}
}
