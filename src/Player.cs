/*
 * Third-person character controller that turns stick input into camera-relative movement, its own
 * gravity and jumping, and animator parameters. The "Attack" animator integer is the shared state:
 * Attack sets it, PlayerAttackFinisher resets it to 0, values above 3 freeze movement, and Death
 * sets it to 5. PrefsManager feeds movement speed and cooldown rates through SetSpeed and
 * SetCooldowns. Trigger contacts with "Collect" objects report to QuestManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	
	public float baseMoveSpeed = 2f;
	public float acceleration = 5f;
	public float rotationSpeed = 8f;
	[Header("GRAVITY")]
	public float jumpSpeed = 18f;
	public float gravity = -20f;
	public Animator[] cooldowns = new Animator[4];
	/// <summary>
	/// Divisors per attack slot in SetCooldowns; a longer entry gives that cooldown animation a
	/// slower speed.
	/// </summary>
	private float[] cooldownTimers = new float[] { 2f, 2f, 10f, 103f };
	public AudioClip[] attackSounds = new AudioClip[4];
	public AudioClip[] getHitSounds = new AudioClip[4];
	/// <summary>
	/// Stays 0, so the player cannot move, until SetSpeed is called.
	/// </summary>
	private float moveSpeed;
	private float speed;
	private float currentSpeed;
	private Quaternion _rotation;
	private Animator anim;
	private CharacterController controller;
	private Vector2 input;
	private Transform mainCam;
	private bool running = false;
	private bool canShowHelp = true;
	private bool dead;
    /// <summary>
    /// Vertical velocity: Jump sets it to jumpSpeed, and Update lowers it by 50 per second down to
    /// the gravity floor.
    /// </summary>
    private float currentGravity;
	private AudioSource sounder;
    public AudioClip deathSound;
    public AudioClip looseSound;
    public AudioClip collectSound;
	public GameObject extraDamage;
    public GameObject deathPanel;
    public AudioClip jumpSound;
	private QuestManager quester;
	public ParticleSystem collectPrefab;
	private ParticleSystem collect;
	public bool howling;

	public Image runWalkImage;
	public Sprite walkSprite;
	public Sprite runSprite;

	void Start () {
		collect = Instantiate (collectPrefab).GetComponent<ParticleSystem> ();
		quester = GameObject.FindGameObjectWithTag ("GameController").GetComponent<QuestManager> ();

		controller = GetComponent<CharacterController> ();
		anim = GetComponentInChildren<Animator> ();
		sounder = GetComponent<AudioSource>();
		mainCam = Camera.main.transform;
	}


	void Update () {
		input = new Vector2 (ETCInput.GetAxis ("Horizontal"), ETCInput.GetAxis ("Vertical"));
		input.Normalize ();

		// Attack values 4 and 5 (the fourth attack and death) zero the input, so the player stops
		// turning and moving.
		if (anim.GetInteger ("Attack") > 3)
			input = Vector3.zero;
		else
			input.Normalize ();

		// Target speed is |x|+|y| capped at 1; for example input (0.6, 0.8) gives 1.4, capped to
		// 1, and running raises it to 1.5.
		speed = Mathf.Abs (input.x) + Mathf.Abs (input.y);
		speed = Mathf.Clamp (speed, 0f, 1f);

		if (input != Vector2.zero) {
			if (running) {
				speed += 0.5f;
			}
			// With acceleration 5, currentSpeed goes from 0 to 1 in 0.2 seconds.
			currentSpeed = Mathf.MoveTowards (currentSpeed, speed, acceleration * Time.deltaTime);

			_rotation = Quaternion.LookRotation (targetDirection, Vector3.up);
			_rotation = Quaternion.LookRotation (targetDirection.normalized);
			transform.rotation = Quaternion.Slerp (transform.rotation, _rotation, rotationSpeed * Time.deltaTime);

			// Movement follows the current facing, not the input direction, so a turn bends the
			// path gradually as the Slerp catches up.
			controller.Move (transform.forward * (currentSpeed * moveSpeed * Time.deltaTime));
		} else {
			// With no input the target is 0, so currentSpeed eases down only for the animator; no
			// horizontal Move is made.
			currentSpeed = Mathf.MoveTowards (currentSpeed, speed, acceleration * Time.deltaTime);
		}

		//Gravity
		currentGravity -= Time.deltaTime * 50;
		// Example: a jump at 18 reaches 0 after 0.36 seconds, then falls until it is held at -20.
		if (currentGravity < gravity)
			currentGravity = gravity;
		
		controller.Move(Vector3.up * currentGravity * Time.deltaTime);
		anim.SetFloat ("Speed", currentSpeed);
		anim.SetFloat("ySpeed", controller.velocity.y);
		anim.SetBool("Grounded", controller.isGrounded);
	}


	public void SwitchRun () {
		running = !running;
		runWalkImage.sprite = running ? runSprite : walkSprite;
	}
	
	public void Jump () {
		// Only a grounded controller can jump, so repeated presses in the air are ignored.
		if (controller.isGrounded) {
			sounder.PlayOneShot (jumpSound);
			currentGravity = jumpSpeed;
		}
	}

	//Attack
	public void Attack (int i) {
		// i is a 1-based slot index into attackSounds and cooldowns; a new attack starts only
		// after the animator state resets Attack to 0, and slot 4 also turns on extraDamage.
		if (anim.GetInteger ("Attack") == 0) {
			sounder.PlayOneShot(attackSounds [i - 1]);
			anim.SetInteger ("Attack", i);
			cooldowns [i - 1].gameObject.SetActive (true);
			if (i == 4) 
				extraDamage.SetActive(true);
		}
	}
	
	/// <summary>
	/// Maps input to a world direction relative to the camera, dropping the vertical part of the
	/// camera's forward axis.
	/// </summary>
	private Vector3 targetDirection {
		get {
			Vector3 forward = mainCam.TransformDirection (Vector3.forward);
			forward.y = 0;
			Vector3 right = mainCam.TransformDirection (Vector3.right);
			return input.x * right + input.y * forward;
		}
	}
	
	public void SetCooldowns (float f) {
		for (int i = 0; i < 4; i++) {
			// Example: with f = 2, the value PrefsManager sends at Dexterity 0, the speeds are 1,
			// 1, 0.2 and about 0.019.
			cooldowns[i].speed = f / cooldownTimers[i];
		}
	}
	public void SetSpeed (float f) {
		moveSpeed = baseMoveSpeed + f;
	}

	/// <summary>
	/// Disabling the component stops Update; the death panel follows after 2 seconds, and the
	/// rewarded ad is offered at most once per 180 seconds.
	/// </summary>
	public void Death () {
        sounder.PlayOneShot (deathSound);
		anim.SetInteger("Attack", 5);
		enabled = false;
		anim.SetFloat ("Speed", 0);
		Invoke ("EnableDeathPanel", 2f);
        
        if (canShowHelp) {
			canShowHelp = false;
			Invoke("HelpUs", 3f);
			Invoke("EnableHelpAd", 180f);
        }
    }
    
    private void HelpUs() {
		GameObject.Find("Ads").GetComponent<Ads>().ShowRewardedAd();
	}

	private void EnableHelpAd () {
		canShowHelp = true;
	}

	private void EnableDeathPanel () {
        deathPanel.SetActive(true);
        sounder.PlayOneShot (looseSound);
	}

	private void OnTriggerEnter (Collider other) {
		// Reports the object's name to QuestManager, moves the single shared particle system to
		// the object's animator and plays it, then hides the object.
		if (other.CompareTag("Collect")) {
			sounder.PlayOneShot (collectSound);
			quester.KilledEnemy (other.name);
			collect.transform.position = other.GetComponentInChildren<Animator>().transform.position;
			collect.Play();
			
			other.gameObject.SetActive(false);
		}
	}

	public void PlayHitSound () {
		sounder.PlayOneShot (getHitSounds [Random.Range (0, getHitSounds.Length)]);
	}
}
