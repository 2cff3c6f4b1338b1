/*
 * Checks combat, creature behaviour, the enemy health bar, rewards, respawning and the hero's
 * death by driving the game through Play commands and reading the results back from scene objects,
 * PlayerPrefs and printed "look" output. Approach, Health and Kill are shared steps: Approach
 * enters a fresh game and walks into the wolves, Health reads a creature's private health by
 * reflection, and Kill attacks until that health reaches zero. Each test starts with a fresh
 * launch. The tests share static game state, so they depend on running one at a time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// Found by name on every call, so after a relaunch it gives the new scene's hero, not the old
	/// one.
	/// </summary>
	private static Transform Hero { get { return GameObject.Find ("Player").transform; } }

	/// <summary>
	/// The HUD text has the form "current / max", for example "100 / 100" at full health.
	/// </summary>
	private static string HealthText { get { return GameObject.Find ("HealthText").GetComponent<Text> ().text; } }

	/// <summary>
	/// Walks the hero toward the wolves until the nearest one stands beside it.
	/// </summary>
	private static Creature Approach ()
	{
		Play.EnterGame ();
		// Waits 0.5 s, holds right for 1.3 s, then waits 2 s so the wolves can close in.
		Play.Run ("wait 0.5", "axis Horizontal 1", "wait 1.3", "axis Horizontal 0", "wait 2");
		// Takes the nearest creature of any kind, so callers rely on a wolf being the closest one
		// after this walk.
		return Object.FindObjectsOfType<Creature> ().OrderBy (c => Vector3.Distance (c.transform.position, Hero.position)).First ();
	}

	private static float Health (Creature c)
	{
		// The cast needs currentHealth to be a float field; if it is renamed, GetField returns
		// null and GetValue throws.
		return (float)typeof (CreatureHealther).GetField ("currentHealth", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (c.GetComponent<CreatureHealther> ());
	}

	private static void Kill (Creature wolf)
	{
		// At most 900 steps. Every 27th step clicks Attack1, and the 26 waits between clicks make
		// 0.78 s of game time. It stops as soon as health is at or below zero, but it never
		// asserts that the creature died.
		for (int frame = 0; frame < 900 && Health (wolf) > 0f; frame++)
			Play.Run (frame % 27 == 0 ? "click Attack1" : "wait 0.03");
	}

	[Fact]
	public void AnAttackSwingsHitsOnceCoolsDownAndAttack4DoublesAndHoldsStill ()
	{
		Creature wolf = Approach ();
		float full = Health (wolf);
		Collider sphere = Hero.GetComponentInChildren<PlayerAttacker> ().spheres[0];
		Play.Run ("click Attack1", "wait 0.3");
		// 0.3 s into the swing the hit sphere is on and the cooldown marker is shown.
		Assert.True (sphere.enabled);
		Assert.True (GameObject.Find ("Attack1Cooldown"));
		Play.Run ("wait 0.6");
		Assert.False (sphere.enabled);
		// A loss between 9 and 11 allows about one hit of 10, so the sphere hit only once while it
		// was on.
		Assert.InRange (full - Health (wolf), 9f, 11f);
		Play.Run ("wait 1.2");
		Assert.False (GameObject.Find ("Attack1Cooldown"));

		float before = Health (wolf);
		Vector3 position = Hero.position;
		// Vertical is held during the attack; an unchanged position shows that Attack4 locks
		// movement, and 18 to 22 is roughly double the Attack1 loss.
		Play.Run ("click Attack4", "axis Vertical 1", "wait 1", "axis Vertical 0");
		Assert.Equal (position, Hero.position);
		Assert.InRange (before - Health (wolf), 18f, 22f);
		Assert.True (GameObject.Find ("ExtraDamage") && GameObject.Find ("Attack4Cooldown"));
	}

	[Fact]
	public void CreaturesWanderNearTheirSpawnAndIdleBetweenWalks ()
	{
		Play.EnterGame ();
		Creature deer = Object.FindObjectsOfType<Creature> ().First (c => c.name == "Deer");
		Vector3 spawn = deer.transform.position, last = spawn;
		int still = 0, longestStill = 0;
		float farthest = 0f;
		// 900 steps of 0.03 s cover 27 s of game time.
		for (int frame = 0; frame < 900; frame++) {
			Play.Run ("wait 0.03");
			Vector3 now = deer.transform.position;
			// Exact equality, so even a tiny drift resets the count of frames in a row without
			// movement.
			still = now.Equals (last) ? still + 1 : 0;
			longestStill = System.Math.Max (longestStill, still);
			farthest = System.Math.Max (farthest, Vector3.Distance (now, spawn));
			last = now;
		}
		Assert.InRange (farthest, 1f, 4.01f);
		// 4 * 30 - 2 = 118 frames, about 3.5 s, allows a 4 s idle at about 30 steps per second
		// with 2 frames of slack.
		Assert.InRange (longestStill, 4 * 30 - 2, 900);
	}

	[Fact]
	public void ACowardRunsAndAHostileChasesStrikesAndFightsOtherKinds ()
	{
		Play.EnterGame ();
		Creature deer = Object.FindObjectsOfType<Creature> ().First (c => c.name == "Deer");
		// The hero walks left toward the deer; 0.5 s later the deer must have moved more than 2
		// units away.
		Play.Run ("wait 0.5", "axis Horizontal -1", "wait 2.2", "axis Horizontal 0", "wait 0.2");
		Vector3 from = deer.transform.position;
		Play.Run ("wait 0.5");
		Assert.True (Vector3.Distance (deer.transform.position, from) > 2f);

		Creature wolf = Object.FindObjectsOfType<Creature> ().First (c => c.name == "Wolf");
		deer.transform.position = wolf.transform.position + new Vector3 (3f, 0f, 0f);
		// Both the agent speed and runSpeed are lowered so the wolf can reach the deer within the
		// 6 s wait.
		deer.GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = deer.runSpeed = 0.2f;
		float full = Health (deer);
		Play.Run ("wait 6");
		Assert.True (Health (deer) < full);

		wolf = Approach ();
		// Waits at most 150 steps, 4.5 s, for the wolf's first hit on the hero.
		for (int frame = 0; frame < 150 && HealthText == "100 / 100"; frame++)
			Play.Run ("wait 0.03");
		Assert.NotEqual ("100 / 100", HealthText);
		Assert.Contains (Hero.GetComponent<AudioSource> ().played, c => c.name.StartsWith ("getHitSounds"));
		Assert.True (GameObject.Find ("BloodSplat(Clone)"));
	}

	[Fact]
	public void TheHealthBarShowsFollowsFallsAndHides ()
	{
		Creature wolf = Approach ();
		Transform bar = GameObject.Find ("EnergyBar").transform;
		string look = Play.Run ("look");
		Assert.Contains ("EnergyBarText: (" + wolf.level + ") Wolf", look);
		Assert.Contains ("EnergyBarSlider: 1", look);
		// The bar hangs exactly 2 units above the wolf.
		Assert.Equal (wolf.transform.position + Vector3.up * 2f, bar.position);
		Play.Run ("click Attack1", "wait 1");
		// The slider is current health over maximum health, which is 50 per level: a level 2 wolf
		// with 90 health shows 0.9.
		Assert.Equal (Health (wolf) / (50 * wolf.level), GameObject.Find ("EnergyBarSlider").GetComponent<Slider> ().value);
		// Running away for 4 s takes the hero out of range, and the bar is hidden.
		Play.Run ("click Run", "axis Horizontal -1", "wait 4", "axis Horizontal 0");
		Assert.False (GameObject.Find ("EnergyBar"));

		wolf = Approach ();
		Kill (wolf);
		// After the kill the bar still shows at 1.5 s and is gone by 2.1 s.
		Play.Run ("wait 1.5");
		Assert.True (GameObject.Find ("EnergyBar"));
		Play.Run ("wait 0.6");
		Assert.False (GameObject.Find ("EnergyBar"));
	}

	[Fact]
	public void AKilledCreatureRewardsSinksHidesAndComesBack ()
	{
		Creature wolf = Approach ();
		// Maximum health is 50 per level and is also the XP that the kill gives, as the "+max XP"
		// number below shows.
		int max = 50 * wolf.level;
		Vector3 spawn = new Vector3 (9f, 0f, 15.6f);
		Kill (wolf);
		Assert.Contains (wolf.GetComponent<AudioSource> ().played, c => c.name.StartsWith ("Wolf deathSounds"));
		// Killing the wolf moves QuestActive from 0 to 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("QuestActive"));
		// The level 1 to 2 step costs 255, and the rest carries over. For a level 2 wolf, max is
		// 100, so 475 + 100 - 255 = 320.
		Assert.Equal (475 + max - 255, PlayerPrefs.GetInt ("CurrentExp"));
		string numbers = Play.Run ("wait 3.1", "look");
		// The heal is a fifth of maximum health, so max 100 gives "+20HP".
		Assert.Contains ("DamageNumber: +" + max / 5 + "HP", numbers);
		Assert.Contains ("DamageNumber(Clone): +" + max + "XP", numbers);
		Assert.True (GameObject.Find ("DamageNumber").transform.position.y > wolf.transform.position.y + 1f);
		// Counted from the kill: below ground by 5.3 s, inactive by 6.3 s, still inactive at 98.3
		// s, back by 101.3 s.
		Play.Run ("wait 2.2");
		Assert.True (wolf.transform.position.y < 0f);
		Play.Run ("wait 1");
		Assert.False (wolf.gameObject.activeSelf);
		Play.Run ("wait 92");
		Assert.False (wolf.gameObject.activeSelf);
		Play.Run ("wait 3");
		Assert.True (wolf.gameObject.activeSelf);
		Assert.True (Vector3.Distance (wolf.transform.position, spawn) < 4.5f);
		Assert.Equal (max, Health (wolf));
	}

	[Fact]
	public void AHitAfterDeathChangesNothing ()
	{
		Creature wolf = Approach ();
		Kill (wolf);
		int exp = PlayerPrefs.GetInt ("CurrentExp");
		// Damage dealt to a dead creature must not add XP, advance the quest or move its health
		// off exactly 0.
		wolf.GetComponent<CreatureHealther> ().GetDamage (Hero, 50f);
		Play.Run ("wait 1");
		Assert.Equal ((exp, 1, 0f), (PlayerPrefs.GetInt ("CurrentExp"), PlayerPrefs.GetInt ("QuestActive"), Health (wolf)));
	}

	[Fact]
	public void CreaturesFarFromTheHeroAreInactive ()
	{
		Play.EnterGame ();
		Assert.DoesNotContain ("Bear at", Play.Run ("look"));
		// Moves along (0.5, -0.866) for 3 s; from there the wolf, and on the next look the bear,
		// appear as "Name at" entries.
		Assert.Contains ("Wolf at", Play.Run ("axis Horizontal 0.5", "axis Vertical -0.866", "wait 3", "axis Horizontal 0", "axis Vertical 0", "wait 1", "look"));
		Assert.Contains ("Bear at", Play.Run ("look"));
	}

	[Fact]
	public void ACreatureThatLosesItsTargetTakesAnother ()
	{
		Play.EnterGame ();
		Creature wolf = Object.FindObjectsOfType<Creature> ().First (c => c.name == "Wolf");
		Creature deer = Object.FindObjectsOfType<Creature> ().First (c => c.name == "Deer");
		// The still deer beside the wolf becomes the wolf's target, and the hero is placed 3 units
		// away and stays unhurt.
		deer.transform.position = wolf.transform.position + new Vector3 (1f, 0f, 0f);
		deer.runSpeed = 0f;
		Play.Run ("wait 0.2");
		Hero.position = wolf.transform.position + new Vector3 (-3f, 0f, 0f);
		Play.Run ("wait 0.2");
		Assert.Equal ("100 / 100", HealthText);
		// Once the deer is killed, the wolf must switch to the hero within 6 s.
		deer.GetComponent<CreatureHealther> ().GetDamage (Hero, 1000f);
		Play.Run ("wait 6");
		Assert.NotEqual ("100 / 100", HealthText);
	}

	[Fact]
	public void TheHeroHealsHurtsAndDiesThenThePanelAndOneAdRequestFollow ()
	{
		Play.EnterGame ();
		PlayerHealther healther = Play.Get<PlayerHealther> ();
		healther.GetDamage (10f);
		Assert.Equal ("90 / 100", HealthText);
		Play.Run ("wait 1");
		// Health recovers 1 point per second: 90 becomes 91 after 1 s.
		Assert.Equal ("91 / 100", HealthText);

		Approach ();
		// At most 600 waits of 0.1 s, 60 s, for the hero to reach 0.
		for (int i = 0; i < 600 && HealthText != "0 / 100"; i++)
			Play.Run ("wait 0.1");
		Assert.Equal (5, Hero.GetComponentInChildren<Animator> ().GetInteger ("Attack"));
		Vector3 position = Hero.position;
		// The position is unchanged with Vertical held, so a dead hero ignores movement input.
		Play.Run ("axis Vertical 1", "wait 1.5");
		Assert.Equal (position, Hero.position);
		// The countdown reads 1 at 2.1 s after death, and the ad request is printed within the
		// next second.
		Assert.Contains ("Countdown: 1", Play.Run ("wait 0.6", "look"));
		Assert.Contains ("Ads: a rewarded ad was asked for", Play.Run ("wait 1"));
		Assert.DoesNotContain ("Countdown", Play.Run ("look"));
		Assert.Contains ("DeathText: You died", Play.Run ("look"));

		healther = Play.Get<PlayerHealther> ();
		// The component is switched off and on before each new death; a second death soon after
		// asks for no ad, but one 180 s later asks again.
		healther.enabled = false;
		healther.enabled = true;
		healther.GetDamage (1000f);
		Assert.DoesNotContain ("Ads:", Play.Run ("wait 5"));
		Play.Run ("wait 180");
		healther.enabled = false;
		healther.enabled = true;
		healther.GetDamage (1000f);
		Assert.Contains ("Ads:", Play.Run ("wait 5"));
	}
}
