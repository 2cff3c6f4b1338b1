using UnityEngine;

/// <summary>
/// Tuning data only; it mirrors Creature's speeds, ranges and sound arrays.
/// </summary>
public class Level : MonoBehaviour
{
	public AudioClip[] attackSounds, deathSounds, runSounds, getHitSounds;

	public int 	min, max;
	public float	walkSpeed, runSpeed, walkRange, attackSpeed, attackRange, detection;
}
