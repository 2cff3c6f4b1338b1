/*
 * Tracks a creature's health, refilled on each enable. Each hit notifies Creature and spawns
 * blood. At zero it kills the creature and reports to DeathManager. It also updates a pooled
 * energy bar that is shown while the player is near.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreatureHealther : MonoBehaviour
{
	[HideInInspector]
	public float health;

	private float currentHealth;
	private Creature creature;
	private DeathManager deathManager;
	private EnergyBarFollowObject energyBar;
	private float offset;

	void Start ()
	{
		deathManager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<DeathManager> ();
		creature = GetComponent<Creature> ();
		offset = creature.GetHeight ();
	}

	void OnEnable ()
	{
		currentHealth = health;
	}

	public void GetDamage (Transform attacker, float amount)
	{
		// Hits on a dead creature are ignored, so the death is reported only once.
		if (currentHealth <= 0f)
			return;
		
		currentHealth -= amount;
		creature.AttackedBy (attacker);

		if (currentHealth <= 0f) 
		{
			currentHealth = 0f;
			creature.Death ();
			// Passes the full health along with whether the player made the kill.
			deathManager.CreatureDead (transform, attacker.tag == "Player", health);
			Invoke ("DisableEnergyBar", 2f);
		}
		else
			creature.PlayHitSound ();

		deathManager.SendBloodSplat (transform.position);

		if (energyBar)
			energyBar.ChangeValue (currentHealth, health);
	}

	public void PlayerEnter ()
	{ 
		// Takes a pooled bar each time the player enters; the agent height fetched in Start serves
		// as its vertical offset.
		energyBar = deathManager.AddSlider ();
		energyBar.SetFirstValue (currentHealth, health, offset, creature.level, transform);
	}

	public void PlayerExit ()
	{
		// A dead creature's bar stays up until the delayed DisableEnergyBar runs.
		if(currentHealth > 0)
			DisableEnergyBar ();
	}

	private void DisableEnergyBar ()
	{
		if (energyBar)
		{
			energyBar.gameObject.SetActive (false);
			energyBar = null;
		}
	}
}
