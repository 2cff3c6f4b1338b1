/*
 * Drives a navmesh creature through a small state machine. It idles and wanders around its spawn
 * point, flees or chases targets reported by its detection trigger, turns to face and strike them,
 * and dies and later resets. Update advances the current state each frame, while TargetEnter,
 * TargetExit, TargetDead and AttackedBy are called from other components to change the target list
 * and the state. The attacking flag pauses Update until an animator behaviour clears it, and dead
 * pauses it after Death. The Animator integer "State" selects the animation for each state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Creature : MonoBehaviour
{
	public enum Type { Cowardly, Hostile}
	private enum State { Idle, Walk, Run, Chase, Attack }

	public Type type;
	private State state;
	private NavMeshAgent	agent;
	private Animator 		anim;
	private Transform target;
	private CapsuleCollider 		capsule;
	private SphereCollider 		sphere;
	private CreatureDamager damager;
	private Sinking 		sinking;
	private AudioSource sounder;
	public AudioClip[] attackSounds, getHitSounds, deathSounds;

	public int 	level;

	public float 	walkSpeed;
	public float 	runSpeed;
	public float 	walkRange;
	public float 	attackRange;
	public float 	attackSpeed;
	/// <summary>
	/// Angle in degrees that the facing must come within, relative to the direction to the target,
	/// before a strike may start.
	/// </summary>
	private float 	attackAngle = 3f;
	private float 	rotationSpeed = 25f;
	private float	nextAttack;
	private float	idleTimer;

	private Vector3 		firstPos;
	/// <summary>
	/// Transforms currently inside the detection sphere; cleared on each enable.
	/// </summary>
	private List<Transform> targets = new List<Transform>();
	private int 			ground;
	private bool 			dead;
	[HideInInspector]
	public bool 			attacking;
	[HideInInspector]
	public bool 			alive = true;

	void Awake ()
	{
		sounder = GetComponent<AudioSource>();
		sinking = GetComponent<Sinking> ();
		agent 		= GetComponent<NavMeshAgent> ();
		anim  		= GetComponentInChildren<Animator> ();
		capsule 	= GetComponent<CapsuleCollider> ();
		sphere 		= GetComponentInChildren<SphereCollider> ();
		damager 	= GetComponentInChildren<CreatureDamager> ();
		// Single-bit mask for the Ground layer, used by the linecast in SetRandomPath.
		LayerMask layerMask = 1 << LayerMask.NameToLayer ("Ground");
		ground = layerMask.value;

		// Spawn point: wander destinations are drawn around it, and OnEnable moves the creature
		// back here.
		firstPos = transform.position;
		// Jitters the range by up to 5% either way, e.g. 2 becomes 1.9 to 2.1, so creatures stop
		// at slightly different distances.
		attackRange *= Random.Range(0.95f,1.05f);
	}

	void OnEnable ()
	{
		// Resets position and flags whenever DeathManager reactivates the object, whether after
		// respawn or on coming back into range.
		transform.position = firstPos;
		attacking = false;
		dead = false;
		capsule.enabled = true;
		sphere.enabled = true;
		agent.enabled = true;

		Walk();
		targets.Clear();
	}

	void Update ()
	{
		if (attacking || dead)
			return;
		
		switch (state) 
		{
		case State.Idle:
			idleTimer -= Time.deltaTime;
			if(idleTimer < 0f)
			{
					// 60% chance to wander again; otherwise Idle starts another 4 to 7 second
					// wait.
					if (Random.value>0.4f) 
					Walk ();
				else
					Idle ();
			}
			break;

		case State.Walk:
			if (agent.remainingDistance < 0.1f) 
			{
				Idle ();
				state = State.Idle;
			}
			break;

		case State.Run:
			// While any target is still tracked, a finished run path is replaced by another random
			// one; otherwise the creature calms down to walking.
			if (agent.remainingDistance < 0.1f) 
			{
				if (HasTarget ()) 
					SetRandomPath ();
				else 
					Walk ();
			}
			break;

		case State.Chase:
			if (Vector3.Distance (transform.position, target.position) > attackRange)
			{
				agent.SetDestination (target.position);
			}
			else 
			{
				state = State.Attack;
			}
			break;

		case State.Attack:
			if (Vector3.Distance (transform.position, target.position) > attackRange) 
			{
				// Gives half a second before the next strike once the target is reached again.
				nextAttack = Time.time + 0.5f;
				state = State.Chase;
				RunDetails ();
			} 
			else 
			{
				// Stops the agent in place; only the yaw of the look rotation is kept, so the body
				// never tilts toward a target above or below.
				agent.SetDestination (transform.position);
				Quaternion look_rotation = Quaternion.LookRotation (target.position - transform.position);
				Vector3 euler = look_rotation.eulerAngles;
				euler.x = 0f; euler.z = 0f;
				look_rotation = Quaternion.Euler (euler);

				if (Quaternion.Angle (transform.rotation, look_rotation) < attackAngle) 
				{
					if (Time.time > nextAttack) 
					{
						anim.SetInteger ("State", 6);
						// The integer overload excludes the upper bound, so this plays Attack1 or
						// Attack2.
						anim.Play ("Attack" + Random.Range(1,3));
                        // With attackSpeed 1.5, the next strike comes 1.5 to 2.5 seconds later.
                        nextAttack = Time.time + attackSpeed + Random.value;
						attacking = true;
					}
				} 
				else 
				{
					transform.rotation = Quaternion.Slerp (transform.rotation, look_rotation, rotationSpeed * Time.deltaTime);
				}
			}
			break;
		}
	}

	private void Idle ()
	{
		agent.SetDestination (transform.position);
		// Sets animator State to 0 or 1.
		anim.SetInteger ("State", Random.Range(0,2));
		idleTimer= Random.Range (4f, 7f);
	}

	private void Walk ()
	{
		SetRandomPath ();
		state = State.Walk;
		anim.SetInteger ("State",2);
		agent.speed = walkSpeed;
	}

	private void RunDetails ()
	{
		agent.speed = runSpeed;
		anim.SetInteger ("State", 3);
	}

	public void TargetEnter (Transform t)
	{
		targets.Add (t);
		// The alert sound plays only when the creature is not already running, chasing or
		// attacking.
		if (state != State.Run && state != State.Chase && state != State.Attack)
			sounder.PlayOneShot (attackSounds[Random.Range(0, attackSounds.Length)]);

		switch (type) 
		{
		case Type.Cowardly:
			if (state != State.Run) 
			{
				state = State.Run;
				SetRandomPath ();
				RunDetails ();
			}
			break;

		case Type.Hostile:
			// A hostile creature engages only the first arrival; later entries wait in the list
			// until retargeting.
			if (targets.Count == 1) 
				SetNewTarget (targets [0]);
			break;
		}
	}

	public void TargetExit (Transform t)
	{
		targets.Remove (t);

		// Cowardly creatures keep running; the Run state rechecks the list when its path ends.
		if (type != Type.Cowardly) 
		{
			if(HasTarget())
				SetNewTarget (targets [Random.Range (0, targets.Count)]);
			else
				Walk ();
		}
	}

	private bool HasTarget ()
	{
		return targets.Count > 0;
	}

	private void SetNewTarget (Transform t)
	{
		target = t;

		// The damager holds one victim of either kind; the player gets the PlayerHealther
		// overload, anything else the CreatureHealther one.
		if(t.GetComponent<PlayerHealther>())
			damager.SetTarget (t.GetComponent<PlayerHealther>()); 
		else
			damager.SetTarget (t.GetComponent<CreatureHealther>()); 

		// Goes straight to Attack; Update switches to Chase if the target is out of range.
		state = State.Attack;
	}

	public void AttackedBy (Transform attacker)
	{
		if(state == State.Chase)
		{
			if(attacker != target)
			{
				// Half the time, a hit from someone other than the chased target switches to a
				// random entry of the list.
				if (Random.value>0.5f)
					SetNewTarget (targets [Random.Range (0, targets.Count)]);
			}	
		}
	}

	public void Death ()
	{
		sounder.PlayOneShot (deathSounds[Random.Range(0, deathSounds.Length)]);

		dead = true;
		agent.enabled = false;
		anim.SetInteger ("State", Random.Range(4,6));
		capsule.enabled = false;
		sphere.enabled = false;
		// Sinking starts after 5 s. At 6 s alive is false, so DeathManager.Check deactivates the
		// object. At 100 s alive is true again, so it can be reactivated near the player, where
		// OnEnable resets it.
		Invoke ("EnableSinking", 5f);
		Invoke ("SetAlive", 6f);
		Invoke ("ReSpawn", 100f);
	}

	private void EnableSinking ()
	{
		sinking.enabled = true;
	}

	private void SetAlive ()
	{
		alive = false;
	}

	private void ReSpawn()
	{
		alive = true;
	}

	private void SetRandomPath ()
	{
		// Keeps drawing points until the linecast meets ground.
		bool correct = true;
		do
		{
			// get random destination
			Vector2 randomVector = Random.insideUnitCircle * walkRange;
            Vector3 destination = firstPos + new Vector3 (randomVector.x, 0f, randomVector.y);
			// Drops the point 25 units below spawn height, and the linecast runs straight up to 25
			// above it, so ground within 25 units of spawn height is found.
			destination -= new Vector3 (0f, 25f, 0f);
			
			// look if raycast hitted terrain first y offset 25f from destination
			RaycastHit hit;
			if(Physics.Linecast(destination, new Vector3(destination.x, firstPos.y + 25f, destination.z), out hit, ground))
			{
				correct = false;
				agent.SetDestination (hit.point);
			}
			
		}while (correct);
	}

	public void TargetDead (Transform t)
	{
		if (dead)
			return;
		
		// A dead player sends each active creature back to wandering.
		if (t.tag == "Player") 
		{
			if (gameObject.activeInHierarchy)
				Walk ();
		}
		else if (targets.Contains (t)) 
		{
			targets.Remove (t);
			if(target == t)
			{
				// Clears attacking so Update resumes with the new target or the wander.
				attacking = false;
				if (HasTarget ())
				{
					SetNewTarget (targets [Random.Range (0, targets.Count)]);
				}
				else 
				{
					if (Random.value>0.4f) 
						Walk ();
					else
					{
						state = State.Idle;
						Idle ();
					}
				}
			}
		}
	}

	public float GetHeight ()
	{
		return agent.height;
	}

	public void PlayHitSound ()
	{
		sounder.PlayOneShot (getHitSounds[Random.Range(0, getHitSounds.Length)]);
	}
}
