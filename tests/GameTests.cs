/*
 * Checks the game scene after PlayerPrefs ints are seeded through EnterGame: the HUD and stat
 * panel, movement, the camera, stat upgrades, levelling, quests and collectibles, the panels and
 * the language. Most checks read the printed "look" output, whose lines have the form "ObjectName:
 * shown text", together with PlayerPrefs and scene objects. Level costs follow 255 × level²: level
 * 3 needs 2295.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	private static Vector3 Hero { get { return GameObject.Find ("Player").transform.position; } }

	[Fact]
	public void TheHudShowsTheSavedProgress ()
	{
		Play.EnterGame (("Level", 3), ("CurrentExp", 100), ("Upgrade", 2), ("Vitality", 2), ("Strenght", 1), ("Dexterity", 33), ("Language", 1));
		// Sound is set after entering, so the scene is reloaded with GoScene(1); the loaded scene
		// has to apply the saved 0.5 to AudioListener.volume.
		PlayerPrefs.SetFloat ("Sound", 0.5f);
		Play.Get<PrefsManager> ().GoScene (1);
		string hud = Play.Run ("wait 0.1", "click MenuButton", "look");
		// Language 1 gives the Spanish strings. Health 140 comes from Vitality 2, where Vitality 1
		// gives 120. Dexterity 33 is at the cap, so Upgrade2 is not interactable, while Upgrade0
		// is.
		foreach (string line in new[] { "LevelText: 3", "ExperienceText: 100/2295", "HealthText: 140 / 140", "HealthStat: 140", "DamageStat: 13-16",
			"SpeedStat: 465", "CooldownStat: 332%", "PointText: Puntos de actualización: 2", "Upgrade2: not interactable", "PlayerName: Héroe" })
			Assert.Contains (line, hud);
		Assert.DoesNotContain ("Upgrade0: not", hud);
		Assert.Equal (0.5f, AudioListener.volume);
	}

	[Fact]
	public void TheJoystickMovesTheHeroRunIsFasterAndAJumpLands ()
	{
		Play.EnterGame ();
		Play.Run ("axis Vertical 1", "wait 1");
		Vector3 walked = Hero;
		// Holding Vertical up turns the hero to face (-0.866, 0, 0.5) and moves it roughly that
		// way.
		Assert.True (Vector3.Distance (GameObject.Find ("Player").transform.forward, new Vector3 (-0.866f, 0f, 0.5f)) < 0.01f);
		Assert.True (Vector3.Distance (walked.normalized, new Vector3 (-0.866f, 0f, 0.5f)) < 0.2f);
		Assert.Contains ("Run: runSprite", Play.Run ("click Run", "wait 1", "axis Vertical 0", "look"));
		// One second of running must cover more than 1.3 times the distance of one second of
		// walking.
		Assert.True (Vector3.Distance (Hero, walked) > walked.magnitude * 1.3f);
		Assert.Contains (GameObject.Find ("Player").GetComponent<AudioSource> ().played, c => c.name.StartsWith ("footstepSounds"));

		Play.Run ("wait 1", "click Jump", "wait 0.2");
		// 0.2 s after the jump the hero is above 1; a second later it is back at exactly 0.
		Assert.True (Hero.y > 1f);
		Play.Run ("wait 1");
		Assert.Equal (0f, Hero.y);
	}

	[Fact]
	public void TheCameraFollowsOrbitsAndStaysHigh ()
	{
		Play.EnterGame ();
		Transform camera = Camera.main.transform;
		Vector3 offset = camera.position - Hero;
		Play.Run ("axis Horizontal 1", "wait 2", "axis Horizontal 0", "wait 1");
		// After walking, the camera offset stays within 1 unit of the start, so the camera follows
		// the hero.
		Assert.True (Vector3.Distance (camera.position - Hero, offset) < 1f);
		Play.Run ("axis Mouse X 3", "wait 2", "axis Mouse X 0", "wait 2");
		// Mouse X orbits the camera, changing the offset by more than 5, and Mouse Y 10 lifts it
		// to a height of 9 or more.
		Assert.True (Vector3.Distance (camera.position - Hero, offset) > 5f);
		Play.Run ("axis Mouse Y 10", "wait 2");
		Assert.True (camera.position.y >= 9f);
	}

	[Fact]
	public void UpgradesRaiseTheirStatsWhilePointsLast ()
	{
		Play.EnterGame (("Upgrade", 3));
		// Three points buy one each of Vitality, Strength and Dexterity, so Upgrade0 then has no
		// points left.
		string panel = Play.Run ("click MenuButton", "click Upgrade0", "click Upgrade1", "click Upgrade2", "look");
		foreach (string line in new[] { "HealthStat: 120", "HealthText: 120 / 120", "DamageStat: 13-16", "SpeedStat: 305", "CooldownStat: 204%",
			"VitalitySlider: 1", "PointText: Upgrade points: 0", "Upgrade0: not interactable" })
			Assert.Contains (line, panel);
		Assert.Equal ((1, 1, 1, 0), (PlayerPrefs.GetInt ("Vitality"), PlayerPrefs.GetInt ("Strenght"), PlayerPrefs.GetInt ("Dexterity"), PlayerPrefs.GetInt ("Upgrade")));
		// With 0 points, a further click leaves Vitality at 1.
		Play.Run ("click Upgrade0");
		Assert.Equal (1, PlayerPrefs.GetInt ("Vitality"));
	}

	[Fact]
	public void AStatStopsAt33 ()
	{
		Play.EnterGame (("Upgrade", 2), ("Vitality", 32));
		// From 32 the first click reaches the cap of 33 and the second is refused, so 1 of the 2
		// points is left.
		Assert.Contains ("Upgrade0: not interactable", Play.Run ("click MenuButton", "click Upgrade0", "click Upgrade0", "look"));
		Assert.Equal ((33, 1), (PlayerPrefs.GetInt ("Vitality"), PlayerPrefs.GetInt ("Upgrade")));
	}

	[Fact]
	public void XpFromAQuestRaisesTheLevelAndIsSaved ()
	{
		Play.EnterGame (("QuestActive", 1));
		// Walking left for 2 s picks up the Diamond quest items; the quest's XP lifts the hero to
		// level 2 with 695 of 1020 (255 × 2²) left, and points go from the seeded 1 to 2.
		string hud = Play.Run ("axis Horizontal -1", "wait 2", "axis Horizontal 0", "click MenuButton", "look");
		Assert.Contains ("LevelText: 2", hud);
		Assert.Contains ("ExperienceText: 695/1020", hud);
		Assert.Contains ("PointText: Upgrade points: 2", hud);
		Assert.Equal ((2, 695, 2), (PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("CurrentExp"), PlayerPrefs.GetInt ("Upgrade")));
	}

	[Fact]
	public void OneGainRaisesSeveralLevelsUnlocksSkillsAndStopsPointsAt99 ()
	{
		Play.EnterGame (("Level", 9));
		PrefsManager prefs = Play.Get<PrefsManager> ();
		Assert.Contains ("SkillLock0: skillLock", Play.Run ("click MenuButton", "look"));
		// This XP is exactly the cost of levels 9 through 39 (255 × l² each) plus 100, so the hero
		// lands on level 40 with 100 left and 1 + 31 = 32 points.
		prefs.GetExp (255 * Enumerable.Range (9, 31).Sum (l => l * l) + 100);
		Assert.Equal ((40, 100, 32), (PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("CurrentExp"), PlayerPrefs.GetInt ("Upgrade")));
		Assert.DoesNotContain ("SkillLock", Play.Run ("look"));
		Assert.Contains ("HealthStat: 120", Play.Run ("look"));
		string upgraded = Play.Run ("click Upgrade0", "click Upgrade1", "look");
		// At level 40 one Vitality point turns 120 into 144, and one Strength point gives 16-19.
		Assert.Contains ("HealthStat: 144", upgraded);
		Assert.Contains ("DamageStat: 16-19", upgraded);

		Play.EnterGame (("Level", 99));
		// Level 99 plus exactly 99² × 255 reaches level 100, but Upgrade stays at 1: reaching 100
		// gives no point.
		Play.Get<PrefsManager> ().GetExp (99 * 99 * 255);
		Assert.Equal ((100, 1), (PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("Upgrade")));
	}

	[Fact]
	public void CollectingCountsTowardTheQuestUntilTheNextQuestIsShown ()
	{
		Play.EnterGame (("QuestActive", 1));
		Assert.Contains ("NotiState: New quest <color=#00ffffff>Diamond</color>", Play.Run ("wait 1", "look"));
		// The Diamond quest places three markers.
		Assert.Equal (3, Object.FindObjectsOfType<Transform> ().Count (t => t.name == "QuestMarker(Clone)"));
		// Each 1 s walk left picks up more diamonds; after the second, the quest is done and the
		// next one, Deer (0/1, 1425 XP), is shown, with its notice 5 s later.
		Assert.Contains ("QuestProgress: (2/3)", Play.Run ("axis Horizontal -1", "wait 1", "axis Horizontal 0", "look"));
		string done = Play.Run ("axis Horizontal -1", "wait 1", "axis Horizontal 0", "look");
		Assert.Contains ("NotiState: Quest completed!", done);
		Assert.Contains ("QuestName: Deer", done);
		Assert.Contains ("QuestProgress: (0/1)", done);
		Assert.Contains ("QuestPrize: 1425 XP", done);
		Assert.False (GameObject.Find ("Diamond quest 1"));
		Assert.Contains ("NotiState: New quest <color=#00ffffff>Deer</color>", Play.Run ("wait 5", "look"));
		// QuestActive moves to 2 and QuestProgress is reset to 0.
		Assert.Equal ((2, 0), (PlayerPrefs.GetInt ("QuestActive"), PlayerPrefs.GetInt ("QuestProgress")));
	}

	[Fact]
	public void WalkingIntoACollectiblePlaysTheEffectCountsAndHidesIt ()
	{
		Play.EnterGame (("QuestActive", 1));
		Play.Run ("axis Horizontal -1", "wait 0.6", "axis Horizontal 0");
		// One short walk picks up one of the three diamonds, plays the effect once and plays
		// collectSound on the hero.
		Assert.Equal (2, Object.FindObjectsOfType<Transform> ().Count (t => t.name == "Diamond"));
		Assert.Equal (1, PlayerPrefs.GetInt ("QuestProgress"));
		Assert.Equal (1, GameObject.Find ("CollectEffect(Clone)").GetComponent<ParticleSystem> ().plays);
		Assert.Contains (GameObject.Find ("Player").GetComponent<AudioSource> ().played, c => c.name == "collectSound");
	}

	[Fact]
	public void AfterTheLastQuestThereIsNoMore ()
	{
		Play.EnterGame (("QuestActive", 85), ("QuestProgress", 2));
		QuestManager quests = Play.Get<QuestManager> ();
		Play.Run ("wait 1");
		// Starting at progress 2, two Skull kills finish quest 85; QuestActive becomes 86 and only
		// the "No more quest" state is shown.
		quests.KilledEnemy ("Skull");
		quests.KilledEnemy ("Skull");
		string end = Play.Run ("wait 5", "look");
		Assert.Contains ("NotiState: No more quest", end);
		Assert.Contains ("NoMore: noMoreIcon", end);
		Assert.DoesNotContain ("QuestImage", end);
		Assert.Equal (86, PlayerPrefs.GetInt ("QuestActive"));
	}

	[Fact]
	public void PanelsSlideTabsSwitchAndTheSoundSliderSaves ()
	{
		Play.EnterGame ();
		Play.Run ("click MenuButton", "wait 2");
		// Within 2 s of MenuButton the panels slide to about anchored position zero.
		Assert.True (GameObject.Find ("Panels").GetComponent<RectTransform> ().anchoredPosition.magnitude < 0.1f);
		string map = Play.Run ("click Tab1", "look");
		Assert.Contains ("MinimapCamera at", map);
		Assert.Contains ("Minimap: minimap", map);
		Assert.DoesNotContain ("PointText", map);
		// Leaving Tab1 removes the minimap camera; the slider sets the volume and saves Sound at
		// once.
		Play.Run ("click Tab2", "slide SoundSlider 0.3");
		Assert.False (GameObject.Find ("MinimapCamera"));
		Assert.Equal ((0.3f, 0.3f), (AudioListener.volume, PlayerPrefs.GetFloat ("Sound")));
		Play.Run ("click MenuButton", "wait 2");
		Assert.False (GameObject.Find ("Panels"));

		GameObject controller = GameObject.Find ("GameController");
		Play.Get<Player> ().deathPanel.SetActive (true);
		Play.Run ("click Restart");
		// Restart reloads the scene: a new GameController exists, and Unity's bool conversion
		// reports the old one as destroyed.
		Assert.True (GameObject.Find ("GameController") && !controller);
		Play.Get<Player> ().deathPanel.SetActive (true);
		Play.Run ("click Menu");
		Assert.True (GameObject.Find ("Menu"));
	}

	[Fact]
	public void ASavedLanguageShowsInTheGameAndItsNamesStillCount ()
	{
		Play.EnterGame (("Language", 2));
		string hud = Play.Run ("wait 1", "click MenuButton", "look");
		foreach (string line in new[] { "PlayerName: Герой", "Tab0Text: Статы", "PointText: Точки обновления: 1", "QuestName: Волк",
			"NotiState: Новый квест <color=#00ffffff>Волк</color>" })
			Assert.Contains (line, hud);
		Object.FindObjectsOfType<Creature> ().First (c => c.name == "Волк").GetComponent<CreatureHealther> ().GetDamage (GameObject.Find ("Player").transform, 1000f);
		Assert.Contains ("QuestName: Алмаз", Play.Run ("look"));
		Assert.Contains ("QuestProgress: (1/3)", Play.Run ("axis Horizontal -1", "wait 0.6", "look"));
	}
}
