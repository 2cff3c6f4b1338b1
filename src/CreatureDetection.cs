/*
 * A trigger on a creature's child relays what enters and leaves it. The player toggles the health
 * bar, and any object that is neither the parent nor tagged like the parent is reported to
 * Creature.
 */
using UnityEngine;

public class CreatureDetection : MonoBehaviour
{
	private string kind;
	private Creature creature;
	private CreatureHealther healther;

	void Start ()
	{
		// The parent's tag marks allies that are never targeted.
		kind = transform.parent.tag;
		creature = GetComponentInParent<Creature> ();
		healther = GetComponentInParent<CreatureHealther> ();
	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Player"))
			healther.PlayerEnter ();
		
		if (other.transform != transform.parent && ! other.CompareTag (kind)) 
			creature.TargetEnter (other.transform);
	}

	private void OnTriggerExit (Collider other)
	{
		// Exits are filtered as entries are, so only a tracked target's exit retargets.
		if (other.transform != transform.parent && ! other.CompareTag (kind)) 
			creature.TargetExit (other.transform);

		if (other.CompareTag ("Player"))
			healther.PlayerExit ();
	}
}
