using UnityEngine;

/// <summary>
/// Tuning data, handed in Awake to the Creature, its health, its strike and its detection sphere on
/// the same object. It sits first on the creature, so this runs before Creature.Awake and
/// CreatureHealther.OnEnable.
/// </summary>
public class Level : MonoBehaviour
{
	public AudioClip[] attackSounds, deathSounds, runSounds, getHitSounds;

	public int 	min, max;
	public float	walkSpeed, runSpeed, walkRange, attackSpeed, attackRange, detection;

	void Awake ()
	{
		Creature creature = GetComponent<Creature> ();
		// The maximum is included.
		creature.level = Random.Range (min, max + 1);
		creature.walkSpeed = walkSpeed;
		creature.runSpeed = runSpeed;
		creature.walkRange = walkRange;
		creature.attackSpeed = attackSpeed;
		creature.attackRange = attackRange;
		creature.attackSounds = attackSounds;
		creature.deathSounds = deathSounds;
		creature.getHitSounds = getHitSounds;
		GetComponentInChildren<SphereCollider> ().radius = detection;
		GetComponent<CreatureHealther> ().health = 50 * creature.level;
		GetComponentInChildren<CreatureDamager> ().damage = 5 * creature.level;
	}
}
