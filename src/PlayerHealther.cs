/*
 * Tracks the player's health and drives a health bar and a text label. Health regenerates 1 point
 * per second while the player is alive and below max. Damage plays a hit sound or, at zero,
 * reports the death to DeathManager, calls Player.Death and stops regeneration. Every state change
 * goes through SetHealthDetails, and Update eases the bar toward the resulting ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealther : MonoBehaviour
{
	private Player player;

	private float health;

	private float currentHealth;

	private float healthValue;

	public Image healthSlider;

	public Text healthText;

	private DeathManager deathManager;

	private float burnSpeed = 5f;

	private bool first = true;

	private void Start()
	{
		deathManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<DeathManager>();
		player = GetComponent<Player>();
	}

	/// <summary>
	/// Value sets the max. The first call fills health to that max. Later calls add h and clamp the
	/// result, so max 100, current 80 and h = 30 gives 100.
	/// </summary>
	public void SetHealth(int value, int h)
	{
		health = value;
		if (first)
		{
			first = false;
			currentHealth = health;
		}
		else
		{
			currentHealth += h;
			if (currentHealth > health)
			{
				currentHealth = health;
			}
		}
		SetHealthDetails();
	}

	private void OnEnable()
	{
		// Each enable restarts regeneration and refills health to the current max.
		InvokeRepeating("Regen", 1f, 1f);
		currentHealth = health;
		SetHealthDetails();
	}

	private void Update()
	{
		healthSlider.fillAmount = Mathf.Lerp(healthSlider.fillAmount, healthValue, burnSpeed * Time.deltaTime);
	}

	private void SetHealthDetails()
	{
		healthText.text = currentHealth + " / " + health;
		// This is a 0 to 1 ratio for the bar. For example, 45 / 90 gives 0.5.
		healthValue = currentHealth / health;
	}

	public void AddHealth(float amount)
	{
		// This has no effect once health has reached zero.
		if (currentHealth > 0f)
		{
			currentHealth += amount;
			if (currentHealth > health)
			{
				currentHealth = health;
			}
			SetHealthDetails();
		}
	}

	public void GetDamage(float amount)
	{
		if (currentHealth > 0f)
		{
			currentHealth -= amount;
			// Health is clamped to 0 so the label never shows a negative value. Cancelling Regen
			// keeps a dead player from regenerating.
			if (currentHealth <= 0f)
			{
				deathManager.CreatureDead(transform, false, 0f);
				currentHealth = 0f;
				player.Death();
				CancelInvoke("Regen");
			}
			else
			{
				player.PlayHitSound();
			}
			SetHealthDetails();
			// A blood splat is sent for every hit, including the fatal one.
			deathManager.SendBloodSplat(transform.position);
		}
	}

	private void Regen()
	{
		if (currentHealth > 0f && currentHealth < health)
		{
			currentHealth += 1f;
			SetHealthDetails();
		}
	}
}
