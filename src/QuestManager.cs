/*
 * Tracks the player's progress through a fixed list of quests, saved as an index and a count under
 * "QuestActive" and "QuestProgress". Player calls KilledEnemy with each collected object's name;
 * when the count is reached, the quest's reward goes to PrefsManager.GetExp and the next quest is
 * set up. SetQuestDetails localizes the quest name, places pooled position markers and fills the
 * HUD, and the two coroutines slide a notification in and out. PrefsManager and EnemyLocalize must
 * sit on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestManager : MonoBehaviour {
	
	private EnemyLocalize localizer;

	/// <summary>
	/// One quest: the name to match, its icon, how many matches complete it, an optional object
	/// shown while it is active, and the marker positions.
	/// </summary>
	[System.Serializable] public class Quests {
		public string progressName;
		public Sprite image;
		public int count;
		public GameObject questObject;
		public Vector3[] questPosition;
	}

	public Quests[] quests;
	private int activeQuest;
	private int activeProgress;
	public Image questImage;
	public Text questName;
	public Text questProgress;
	public Text questPrize;
	public GameObject posObject;
	/// <summary>
	/// Marker objects reused between quests instead of being destroyed.
	/// </summary>
	private List<GameObject> posPool = new List<GameObject>();
	/// <summary>
	/// Makes only the first new-quest notice appear after 1 second instead of 4.5.
	/// </summary>
	private bool first = true;
	private PrefsManager prefser;

	public GameObject noMore;
	public Sprite noMoreIcon;

	public GameObject notiNext;
	public Notification notification;
	public Image notiIcon;
	public Text notiPrize;
	public Text notiState;
	private int prizeExp;

	private AudioSource sounder;
	public AudioClip completedSound;
	public AudioClip newSound;
	private int language;

	void Start () {
		sounder = GetComponent<AudioSource> ();
		prefser = GetComponent<PrefsManager> ();
		localizer = GetComponent<EnemyLocalize> ();

		activeQuest = PlayerPrefs.GetInt ("QuestActive");
		activeProgress = PlayerPrefs.GetInt ("QuestProgress");
		SetQuestDetails ();

		language = PlayerPrefs.GetInt("Language");
	}

	public void KilledEnemy (string s) {
		// Indices above 85 mean all quests are done, so quests must hold at least 86 entries.
		if (activeQuest > 85)
			return;
		// By now progressName holds the value SetQuestDetails stored from the localizer, not the
		// serialized one.
		if (quests [activeQuest].progressName == s) {
			activeProgress++;
			if (activeProgress == quests[activeQuest].count) {
				StartCoroutine("SendQuestCompleted");
				if (quests[activeQuest].questObject)
					quests[activeQuest].questObject.SetActive (false);
				// prizeExp still belongs to the finished quest here, because SetQuestDetails
				// recomputes it only after activeQuest advances.
				prefser.GetExp (prizeExp);
				activeQuest++;
				PlayerPrefs.SetInt ("QuestActive", activeQuest);
				activeProgress = 0;
				SetQuestDetails ();
			} else {
				questProgress.text = "(" + activeProgress + "/" + quests [activeQuest].count + ")";
			}
			// After a completion this saves 0, matching the reset above.
			PlayerPrefs.SetInt("QuestProgress", activeProgress);
		}
	}

	private IEnumerator SendQuestCompleted () {
		// Switching the object off and on again restarts it even if a notice is already showing.
		notification.gameObject.SetActive (false);
		notification.gameObject.SetActive (true);
		sounder.PlayOneShot(completedSound);
		notiState.text = Completed ();
		// Slides the notice to y -85, holds it 3 seconds, sends it back to y 75, and hides it a
		// second later.
		notification.newPos = new Vector2 (0, -85);
		yield return new WaitForSeconds (3f);
		notification.newPos = new Vector2 (0, 75);
		yield return new WaitForSeconds (1f);
		notification.gameObject.SetActive (false);
	}

	private void SetQuestDetails () {
		//Clear
		for (int i = 0; i < posPool.Count; i++) {
			if (posPool[i].activeInHierarchy) 
				posPool [i].SetActive (false);
		}

		if (activeQuest > 85) {
			//No More!
			questImage.gameObject.SetActive(false);
			noMore.SetActive (true);

			StartCoroutine(SendNewNotification(true));
		} else {
			Quests quest = quests [activeQuest];

			// These five names go through SetCollect; every other name is treated as an enemy and
			// goes through SetName.
			bool enemy = quest.progressName != "Diamond" && quest.progressName != "Heart" && quest.progressName != "Skull" && quest.progressName != "Star" && quest.progressName != "Treasure Chest";
			quest.progressName = enemy ? localizer.SetName (quest.progressName) : localizer.SetCollect (quest.progressName);
		
			for (int i = 0; i < quest.questPosition.Length; i++) {
				SpawnPos(quest.questPosition[i]);
			}

			questName.text = quest.progressName;
			// Example: quest 0 pays 475 XP, and quest 85 pays 40850.
			prizeExp = (activeQuest + 1) * 475;
			questImage.sprite = quest.image;
			questProgress.text = "(" + activeProgress + "/" + quest.count + ")";
			questPrize.text = prizeExp + " XP";

			if (quest.questObject)
				quest.questObject.SetActive(true);

			StartCoroutine(SendNewNotification(false));
		}
		
	}

	private IEnumerator SendNewNotification (bool fin) {
		float t = 4.5f;
		// The later 4.5-second wait outlasts the 4 seconds the completion notice takes to show and
		// leave.
		if (first) {
			first = false;
			t = 1f;
		}

		yield return new WaitForSeconds (t);
		sounder.PlayOneShot(newSound);
		if (fin) {
			notiIcon.sprite = noMoreIcon;
			notiState.text = NoMore();
			notiPrize.gameObject.SetActive(false);
			notiNext.SetActive(true);
		} else {
			notiIcon.sprite = quests [activeQuest].image;
			notiPrize.text = prizeExp + " XP";
			notiState.text = NewQuest() + "\n<color=#00ffffff>" + quests [activeQuest].progressName + "</color>";
		}
		notification.gameObject.SetActive (true);
		notification.newPos = new Vector2 (0, -85);
		// The no-more-quests notice stays 10 seconds; a new-quest notice stays 3.
		yield return new WaitForSeconds (fin ? 10f : 3f);
		notification.newPos = new Vector2 (0, 75);
		yield return new WaitForSeconds (1f);
		notification.gameObject.SetActive (false);
	}

	private void SpawnPos (Vector3 pos) {
		GameObject obj = GetPooledPos ();
		obj.SetActive (true);
		obj.transform.position = pos;
		// Lays the marker flat by tilting it 90 degrees on x, and stretches it to 100 by 100.
		obj.transform.eulerAngles = new Vector3 (90, 0, 0);
		obj.transform.localScale = new Vector3 (100, 100, 1);
	}
	
	private GameObject GetPooledPos (){
		// Returns the first inactive pooled marker, or creates a new one, so the pool grows only
		// to the largest number of markers used at once.
		for (int i = 0; i < posPool.Count; i++) {
			if (!posPool [i].activeInHierarchy)
				return posPool [i];
		}
		GameObject obj = Instantiate (posObject);
		posPool.Add (obj);
		return obj;
	}

	private string Completed () {
		switch (language) {
		case 0:
			return "Quest\ncompleted!";
		case 1:
			return "Búsqueda\ncompletada!";
		case 2:
			return "Квест\nзавершен!";
		case 3:
			return "Busca\ncompleta!";
		case 4:
			return "クエスト\n完了";
		case 5:
			return "任务\n完成";
		case 6:
			return "खोज\nपूरा";
		case 7:
			return "Quest\nabgeschlossen";
		case 8:
			return "퀘스트\n완료";
		case 9:
			return "Görev\ntamamlandı!";
		case 10:
			return "Quête\nterminée";
		case 11:
			return "Ricerca\ncompletata";
		default:
			return "Quest\ncompleted!";
		}
	}

	private string NewQuest () {
		switch (language) {
		case 0:
			return "New quest";
		case 1:
			return "Nueva búsqueda";
		case 2:
			return "Новый квест";
		case 3:
			return "Nova busca";
		case 4:
			return "新しいクエスト";
		case 5:
			return "新任务";
		case 6:
			return "नई क्वेस्ट";
		case 7:
			return "Neue quest";
		case 8:
			return "새로운 퀘스트";
		case 9:
			return "Yeni görev";
		case 10:
			return "Nouvelle quête";
		case 11:
			return "Nuova ricerca";
		default:
			return "New quest";
		}
	}

	private string NoMore () {
		switch (language) {
		case 0:
			return "No more\nquest";
		case 1:
			return "No más\nbúsqueda";
		case 2:
			return "Больше не надо\nКвест";
		case 3:
			return "Não mais\nbusca";
		case 4:
			return "もういや\nクエスト";
		case 5:
			return "不再\n寻求";
		case 6:
			return "अब और नहीं\nखोज";
		case 7:
			return "Keine weitere\nquest";
		case 8:
			return "더 이상은 없어\n탐구";
		case 9:
			return "Başka\ngörev kalmadı";
		case 10:
			return "Plus de\nquête";
		case 11:
			return "Niente più\nricerca";
		default:
			return "No more\nquest";
		}
	}
}
