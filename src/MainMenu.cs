/*
 * Main menu controller that seeds default saved settings on first launch, applies the saved
 * resolution and quality, and drives language, notifications and scene loading. Awake runs first
 * and may schedule the HUD tween and a repeating reminder; Start then reads the saved language
 * and, for a nonzero choice, swaps the flag sprite and the Localizer texts. ChangeLanguage keeps
 * the saved language, the shown texts and the scheduled reminder in step. StartGame loads scene 1
 * behind a progress panel, and Exit saves the current volume before quitting.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.SimpleAndroidNotifications;

public class MainMenu : MonoBehaviour {
	
	private Localizer localizer;
	private int language;

	public Sprite[] flags;
	public Image activeFlag;
	public GameObject loadingPanel;
	public Slider loadingSlider;
	public HudTween tween;

	
	void Awake () {
		// A missing "Level" key marks a first launch; these key names, including "Strenght" as
		// spelled, must match the ones PrefsManager and QuestManager read.
		if (!PlayerPrefs.HasKey ("Level")) {
			PlayerPrefs.SetInt("Language", 0);
			PlayerPrefs.SetFloat("Sound", 1f);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("Upgrade", 1);
			PlayerPrefs.SetInt("CurrentExp", 0);
			PlayerPrefs.SetInt("Vitality", 0);
			PlayerPrefs.SetInt("Strenght", 0);
			PlayerPrefs.SetInt("Dexterity", 0);
			PlayerPrefs.SetInt("QuestActive", 0);
			PlayerPrefs.SetInt("QuestProgress", 0);
			PlayerPrefs.SetInt("Resolution", 1);
			PlayerPrefs.SetInt("Quality", 1);

			Invoke("OpenHudTween", 1f);

			//First Open
			SetNotification();
		}

		// The saved choice 0, 1 or 2 scales the display's own size to 75, 85 or 95%, as
		// ResolutionSetter does.
		float res = 0.75f + PlayerPrefs.GetInt ("Resolution") * 0.1f;
		Screen.SetResolution ((int)(Display.main.systemWidth * res), (int)(Display.main.systemHeight * res), true);
		QualitySettings.SetQualityLevel (PlayerPrefs.GetInt ("Quality"));
	}

	void Start () {
		language = PlayerPrefs.GetInt ("Language");
		localizer = GetComponent<Localizer> ();

		// Language 0 leaves the flag and texts the scene already has; other values need a matching
		// entry in flags.
		if (language > 0) {
			activeFlag.sprite = flags[language];
			localizer.SetTexts(language);
		}

	}

	private void OpenHudTween(){
		tween.ChangePos ();
	}

	/// <summary>
	/// Schedules a reminder 12 hours ahead that repeats every 12 hours, with title and message
	/// chosen by the current language field.
	/// </summary>
	private void SetNotification(){
		NotificationParams notificationParams = new NotificationParams
		{
			Id = NotificationIdHandler.GetNotificationId(),
			Delay = System.TimeSpan.FromHours(12),
			Title = NotificationTitle(),
			Message = NotificationMessage(),
			Ticker = NotificationTitle(),
			Sound = true,
			Vibrate = true,
			Vibration = new[] { 500, 500, 500, 500 },
			Light = true,
			LightOnMs = 1000,
			LightOffMs = 1000,
			LightColor = Color.magenta,

			SmallIcon = NotificationIcon.Skull,
			SmallIconColor = new Color(0, 0.5f, 0),
			LargeIcon = "app_icon",

			ExecuteMode = NotificationExecuteMode.Exact,
			Repeat = true,
			RepeatInterval = System.TimeSpan.FromHours(12)
		};
		
		NotificationManager.SendCustom(notificationParams);
	}

	private string NotificationMessage(){
		// Any index outside 0 to 11 falls back to the same text as 0.
		switch (language) {
		case 0:
			return "Play Now!";
		case 1:
			return "¡Reproducir Ahora!";
		case 2:
			return "Играть Cейчас!";
		case 3:
			return "Jogue Agora!";
		case 4:
			return "今すぐプレー！";
		case 5:
			return "现在播放！";
		case 6:
			return "अब खेलते हैं!";
		case 7:
			return "Jetzt spielen!";
		case 8:
			return "지금 플레이!";
		case 9:
			return "Hemen Oyna!";
		case 10:
			return "Joue Maintenant!";
		case 11:
			return "Riproduci Ora!";
		default:
			return "Play Now!";
		}
	}
	private string NotificationTitle(){
		switch (language) {
		case 0:
			return "It's War Time";
		case 1:
			return "Es tiempo de guerra...";
		case 2:
			return "Это военное время...";
		case 3:
			return "É tempo de guerra...";
		case 4:
			return "それは戦争の時です...";
		case 5:
			return "是战时...";
		case 6:
			return "यह युद्ध का समय है...";
		case 7:
			return "Es ist kriegszeit...";
		case 8:
			return "전쟁 시간이야...";
		case 9:
			return "Şimdi Savaş Zamanı";
		case 10:
			return "C'est le temps de la guerre...";
		case 11:
			return "E'tempo di guerra...";
		default:
			return "It's War Time";
		}
	}

	public void ChangeLanguage(int i){
		// Picking the active language again does nothing; otherwise the pending reminders are
		// cancelled and rescheduled so their text follows the new choice.
		if (language == i) return;
		
		activeFlag.sprite = flags [i];
		
		language = i;
		PlayerPrefs.SetInt ("Language", language);
		localizer.SetTexts (language);

		NotificationManager.CancelAll ();
		SetNotification ();
	}
	
	public void StartGame () {
		StartCoroutine ("LoadAsync");
	}

	/// <summary>
	/// Shows the loading panel, then copies the async load's progress into the slider once per
	/// frame until the load of build index 1 is done.
	/// </summary>
	private IEnumerator LoadAsync () {
		loadingPanel.SetActive (true);
		AsyncOperation operation = SceneManager.LoadSceneAsync (1);

		while (!operation.isDone) {
			yield return operation.isDone;
			loadingSlider.value = operation.progress;
		}
	}
	
	public void Exit () {
		// Saving the volume here lets PrefsManager restore it from "Sound" on the next run.
		PlayerPrefs.SetFloat ("Sound", AudioListener.volume);
		Application.Quit ();
	}
}
