/*
 * Animator state behaviour that clears its parent Creature's attacking flag on entering a state,
 * which lets Creature.Update resume its state machine.
 */
using UnityEngine;

public class CreatureAttackFinisher : StateMachineBehaviour
{
	private Creature creature;

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (!creature)
			creature = animator.GetComponentInParent<Creature> ();
		
		creature.attacking = false;
	}
}
