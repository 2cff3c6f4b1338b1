/*
 * Holds the victim set by Creature.SetNewTarget and, when NewEvent runs, applies randomized damage
 * to either a player or a creature health.
 */
using UnityEngine;

public class CreatureDamager : MonoBehaviour
{
	[HideInInspector]
	public float 			damage;

	private PlayerHealther 	pTarget;
	private CreatureHealther	cTarget;
	private Transform attacker;
	private bool targetPlayer;

	void Start ()
	{
		attacker = transform.parent;
	}

	void NewEvent ()
	{
		if (targetPlayer)
			pTarget.GetDamage (RandomDamage ());
		else
			cTarget.GetDamage (attacker, RandomDamage ());
	}

	public void SetTarget (PlayerHealther t)
	{
		pTarget = t;
		targetPlayer = true;
	}

	public void SetTarget (CreatureHealther t)
	{
		cTarget = t;
		targetPlayer = false;
	}

	private int RandomDamage ()
	{
		// Spreads damage by 10% either way and truncates: damage 10 gives 9 or 10.
		return (int) Random.Range (damage*0.9f, damage*1.1f);
	}
}
