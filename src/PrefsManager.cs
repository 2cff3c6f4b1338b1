/*
 * Loads the saved level, experience, upgrade points and the three stats, turns them into health,
 * damage, speed and cooldown values for the Player components, and shows them on the HUD and the
 * stats panel. GetExp is the single entry for experience: it handles level-ups and saves after
 * each change. UpgradeStat spends points, and SetUpButtons and SetPointText keep the panel in step
 * with the remaining points. AddBonuses turns one reward into experience, healing and two floating
 * numbers shown a few seconds apart.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PrefsManager : MonoBehaviour {

	private Player player;
	private PlayerHealther playerHealther;
	private PlayerDamager[] playerDamagers;
	private int level;
	private int upgradePoint;
	private int language;

	[Header("FRAME")]
	public Text levelText;
	public Image expSlider;
	/// <summary>
	/// Experience needed for level L is L*L*255; for example, level 3 needs 2295.
	/// </summary>
	private int expForLevel = 255;
	private float experience;
	private float currentExperience;
	private float experienceValue;
	private float burnSpeed = 5f;

	[Header("PANEL")]
	public Text levelTextPanel;
	public Text experienceText;
	public Text[] statTexts;
	public Slider[] upSliders;
	public Button[] upButtons;
	public Text pointText;
	public GameObject[] skillLocks;
	public Slider soundSlider;

	private DamageManager damager;
	/// <summary>
	/// Raised to 22 above level 9 and to 24 above level 29 by SetStatText.
	/// </summary>
	private int healthMultiplier = 20;
	private float attackMultiplier = 1f;
	private Color xpColor = Color.green;
	private Color healthColor = Color.red;
	private AudioSource sounder;
	public AudioClip levelUpSound;
	public AudioClip upgradeSound;
	public AudioClip nextSound;
	public ParticleSystem levelUp;
	
	public GameObject loadingPanel;
	public Slider loadingSlider;
	public GameObject upArrow;

	/// <summary>
	/// Key names shared with the defaults MainMenu writes on first launch.
	/// </summary>
	private string[] upPrefs = new string[] {"Vitality", "Strenght", "Dexterity"};
	private int[] upPrefValues = new int[3];

	void Awake () {
		sounder = GetComponent<AudioSource>();
		damager = GetComponent<DamageManager>();
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
		playerHealther = player.GetComponent<PlayerHealther> ();
		playerDamagers = player.GetComponentsInChildren<PlayerDamager> ();

		//Level
		level = PlayerPrefs.GetInt ("Level");
		SetLevelTexts ();
		//Parameters
		float sound = PlayerPrefs.GetFloat ("Sound");
		AudioListener.volume = sound;
		soundSlider.value = sound;
		

		experience = ExpForLevel ();
		currentExperience = PlayerPrefs.GetInt ("CurrentExp");
		SetExperienceText ();

		upgradePoint = PlayerPrefs.GetInt ("Upgrade");

		language = PlayerPrefs.GetInt ("Language");

		for (int i = 0; i < 3; i++) {
			upPrefValues[i] = PlayerPrefs.GetInt(upPrefs[i]);
			SetStatText(i);
			SetSliderDetails(i);
		}

		SetUpButtons ();
		SetPointText ();
	}


	void Update () {
		// The bar moves toward experienceValue by a fraction of burnSpeed times the frame time
		// each frame, so a change shows as a short animation.
		expSlider.fillAmount = Mathf.Lerp (expSlider.fillAmount, experienceValue, burnSpeed * Time.deltaTime);
	}

	private int ExpForLevel () {
		return level * level * expForLevel;
	}
	
	private void SetLevelTexts () {
		string helper = level.ToString ();
		levelText.text = helper;
		levelTextPanel.text = helper;
	}
	
	public void GetExp (float amount) {
		currentExperience += amount;
		// Loops so that one large gain can pass several levels; for example, 600 at level 1 (needs
		// 255) becomes level 2 with 345 of 1020.
		while (currentExperience >= experience) {
			// Upgrade points stop at level 99, but the level itself keeps rising.
			if (level < 99) {
				upgradePoint++;
				PlayerPrefs.SetInt ("Upgrade", upgradePoint);
			}
			SetUpButtons();
			SetPointText();

			level++;
			PlayerPrefs.SetInt ("Level", level);
			
			currentExperience -= experience;
			SetLevelTexts ();

			sounder.PlayOneShot(levelUpSound);
			levelUp.Play ();

			experience = ExpForLevel ();

			// Only health and damage depend on level; speed is left alone.
			SetStatText (0);
			SetStatText (1);
		}
		// Stored truncated to an integer, so any fractional experience is lost on reload.
		PlayerPrefs.SetInt ("CurrentExp", (int) currentExperience);
		SetExperienceText ();
	}
	
	private void SetExperienceText () {
		experienceText.text = currentExperience + "/" + experience;
		experienceValue = currentExperience / experience;
	}
	
	private void SetStatText (int i) {
		switch (i) {
			//Health
		case 0:
			// Example: at level 30 the multiplier becomes 24 and locks 0 and 2 open, and Vitality
			// 0 gives (0+5)*24 = 120 health.
			if (level > 29 && healthMultiplier != 24) {
				healthMultiplier = 24;
				skillLocks[0].SetActive(false); skillLocks[2].SetActive(false);
			} else if (level > 9 && healthMultiplier < 22) {
				healthMultiplier = 22;
				skillLocks[0].SetActive(false);
			}

			int health = (upPrefValues[0] + 5) * healthMultiplier;
			statTexts[0].text = health.ToString();
			playerHealther.SetHealth(health, healthMultiplier);
			break;
			//Damage
		case 1:
			if (level > 39 && attackMultiplier != 1.2f) {
				attackMultiplier = 1.2f;
				skillLocks[1].SetActive(false); skillLocks[3].SetActive(false);
			} else if (level > 19 && attackMultiplier < 1.1f) {
				attackMultiplier = 1.1f;
				skillLocks[1].SetActive(false);
			}

			// Example: Strength 2 at level 20 gives (10+10)*1.1 = 22, shown as 19-24 from 19.8 and
			// 24.2 truncated.
			float damage = (upPrefValues[1] * 5 + 10) * attackMultiplier;
			statTexts[3].text = (int)(damage * 0.9f) + "-" + (int)(damage * 1.1f);

			for (int j = 0; j < playerDamagers.Length; j++) {
				playerDamagers[j].SetDamage(damage);
			}
			break;
			//Speed
		case 2:
			// Dexterity 0 shows 300 and adds 300/70, about 4.29, to the base move speed, and shows
			// 200%, which passes 2 to SetCooldowns.
			int count = 300 + upPrefValues[2] * 5;
			statTexts[1].text = count.ToString();
			player.SetSpeed(count / 70f);

			count = 200 + upPrefValues[2] * 4;
			statTexts[2].text = count + "%";
			player.SetCooldowns(count / 100f);
			break;
		}
	}
	
	private void SetSliderDetails (int i) {
		upSliders[i].value = upPrefValues[i];
	}
	
	/// <summary>
	/// Does not check points itself; it relies on SetUpButtons having disabled the buttons when no
	/// point is left.
	/// </summary>
	public void UpgradeStat (int i) {
		upPrefValues[i]++;
		PlayerPrefs.SetInt(upPrefs[i], upPrefValues[i]);
		
		upgradePoint--;
		PlayerPrefs.SetInt ("Upgrade", upgradePoint);
		
		SetSliderDetails(i);
		SetStatText(i);
		SetUpButtons();
		SetPointText();
		
		sounder.PlayOneShot(upgradeSound);
	}

	private void SetPointText () {
		upArrow.SetActive (upgradePoint > 0);
		pointText.text = SetPointLocalize () + upgradePoint;
	}

	private string SetPointLocalize () {
		switch (language) {
		case 0:
			return "Upgrade points: ";
		case 1:
			return "Puntos de actualización: ";
		case 2:
			return "Точки обновления: ";
		case 3:
			return "Pontos de atualização: ";
		case 4:
			return "アップグレードポイント: ";
		case 5:
			return "升级点: ";
		case 6:
			return "अपग्रेड अंक: ";
		case 7:
			return "Punkte aktualisieren: ";
		case 8:
			return "업그레이드 포인트: ";
		case 9:
			return "Yükseltme puanı: ";
		case 10:
			return "Points de mise à niveau: ";
		case 11:
			return "Punti di aggiornamento: ";
		default:
			return "Upgrade points: ";
		}
	}
	private void SetUpButtons() {
		for (int i = 0; i < 3; i++) {
			// A stat's button works only while the stat is not at 33 and at least one point
			// remains.
			upButtons [i].interactable = upPrefValues [i] != 33 && upgradePoint > 0;
		}
	}

	public void AddBonuses (float health, Transform tr) {
		StartCoroutine(SendBonuses (tr, health));
	}

	private IEnumerator SendBonuses (Transform tr, float health) {
		// The health reward is also used as experience; for example, 47 gives 9 HP and 47 XP, with
		// the numbers shown after 2.5 and 3 seconds.
		int helper = (int) (health / 5f);

		GetExp (health);
		playerHealther.AddHealth (helper);

		yield return new WaitForSeconds (2.5f);
		damager.SendNumber (tr, "+" + helper + "HP", 1f , healthColor);

		yield return new WaitForSeconds (0.5f);
		damager.SendNumber (tr, "+" + health + "XP", 1f , xpColor);
	}

	public void SetSound (float f) {
		PlayerPrefs.SetFloat ("Sound", f);
		AudioListener.volume = f;
	}

	public void GoScene(int i) {
		// Loads the scene synchronously right after starting the sound.
		sounder.PlayOneShot (upgradeSound);
		SceneManager.LoadScene (i);
	}
}
