/*
 * Receives animation events: footstep sounds are limited to one per 0.2 seconds, and E and D turn
 * the collider at the given index on or off.
 */
using UnityEngine;

public class PlayerAttacker : MonoBehaviour {

	public Collider[] spheres;
	public AudioClip[] footstepSounds = new AudioClip[4];
	private AudioSource sounder;
	
	private bool canPlay = true;

	void Start () {
		sounder = GetComponentInParent<AudioSource> ();
	}

	private void NewEvent () {
		// canPlay blocks overlapping footstep events until CanPlay resets it.
		if (canPlay) {
			sounder.PlayOneShot (footstepSounds [Random.Range (0, footstepSounds.Length)]);
			canPlay = false;
			Invoke("CanPlay", 0.2f);
		}
	}

	private void CanPlay () {
		canPlay = true;
	}

	private void E (int i) {
		spheres [i].enabled = true;
	}

	private void D (int i) {
		spheres [i].enabled = false;
	}
}
