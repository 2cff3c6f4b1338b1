/*
 * Applies randomized damage to non-player creatures that enter this trigger, credited to the
 * owning player.
 */
using UnityEngine;

public class PlayerDamager : MonoBehaviour
{
	private GameObject extraDamage;

	private float damage;

	private Transform player;

	private void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag("Player") && other.GetComponent<CreatureHealther>())
		{
			other.GetComponent<CreatureHealther>().GetDamage(player, RandomDamage());
		}
	}

	/// <summary>
	/// With damage = 10, the result is 9 to 11, or 18 to 22 while extraDamage is active in the
	/// hierarchy. The int cast then drops the fraction.
	/// </summary>
	private int RandomDamage()
	{
		float multiplier = 1f;
		if (extraDamage.activeInHierarchy)
		{
			multiplier = 2f;
		}
		return (int)(Random.Range(damage * 0.9f, damage * 1.1f) * multiplier);
	}

	public void SetDamage(float f)
	{
		// The player and extraDamage references are looked up only on the first call, so SetDamage
		// must run before any hit is registered.
		if (!player)
		{
			player = GetComponentInParent<Player>().transform;
			extraDamage = player.GetComponent<Player>().extraDamage;
		}
		damage = f;
	}
}
