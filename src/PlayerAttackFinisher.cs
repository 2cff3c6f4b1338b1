/*
 * Animator state behaviour that clears the Player's howling flag and resets "Attack" to 0 on
 * entering its state, so a new attack can start.
 */
using UnityEngine;

public class PlayerAttackFinisher : StateMachineBehaviour {

	private Player playerScript;

	public override void OnStateEnter (Animator animator, 
	                                   AnimatorStateInfo stateInfo, int layerIndex) {
		if (!playerScript)
			playerScript = animator.GetComponentInParent<Player>();
		playerScript.howling = false;
		animator.SetInteger ("Attack", 0);
	}
}
