// Scene 1, the game, as the engine would load it: the controller, the hero, the camera, the ground,
// the creatures, the quest objects and the HUD, with the few animation clips whose events the game
// needs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds the game scene entirely in code: each object is created, given its components and wired
/// to the managers on the GameController, so every reference is set by hand here and nothing is
/// found later by searching the scene.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Names in the Localizer's order: English, Spanish, Russian, Portuguese, Japanese, Chinese,
	/// Hindi, German, Korean, Turkish, French, Italian.
	/// </summary>
	private static readonly string[] kinds = {
		"Wolf|Lobo|Волк|Lobo|オオカミ|狼|भेड़िया|Wolf|늑대|Kurt|Loup|Lupo",
		"Deer|Ciervo|Олень|Cervo|シカ|鹿|हिरण|Hirsch|사슴|Geyik|Cerf|Cervo",
		"Bear|Oso|Медведь|Urso|クマ|熊|भालू|Bär|곰|Ayı|Ours|Orso"
	};
	/// <summary>
	/// Odd quests index this array with i / 2 % 5. The first '|' field names the quest, its sprite
	/// and each collectible object, and EnemyLocalize's collects are built from the same array, so
	/// both stay in step.
	/// </summary>
	private static readonly string[] collectibles = {
		"Diamond|Diamante|Алмаз|Diamante|ダイヤモンド|钻石|हीरा|Diamant|다이아몬드|Elmas|Diamant|Diamante",
		"Heart|Corazón|Сердце|Coração|ハート|心|दिल|Herz|하트|Kalp|Cœur|Cuore",
		"Skull|Calavera|Череп|Caveira|ドクロ|骷髅|खोपड़ी|Schädel|해골|Kafatası|Crâne|Teschio",
		"Star|Estrella|Звезда|Estrela|星|星星|तारा|Stern|별|Yıldız|Étoile|Stella",
		"Treasure Chest|Cofre del tesoro|Сундук с сокровищами|Baú do tesouro|宝箱|宝物箱|खजाने का संदूक|Schatztruhe|보물 상자|Hazine Sandığı|Coffre au trésor|Forziere"
	};
	/// <summary>
	/// The camera starts at a yaw of -60 degrees, so the joystick's forward is this way.
	/// </summary>
	private static readonly Vector3 forward = new Vector3 (-0.866f, 0f, 0.5f), right = new Vector3 (0.5f, 0f, 0.866f);

	/// <summary>
	/// Order matters where a later step reads an earlier one. The creatures must exist before the
	/// quest loop looks up their positions by name, and every collectible is gathered into items
	/// before CollectLocalizer receives them.
	/// </summary>
	public static void Build ()
	{
		// All the managers share one object tagged GameController, and the locals below keep
		// direct references to them so that later steps can fill their fields.
		GameObject controller = new GameObject ("GameController", typeof (AudioSource), typeof (EnemyLocalize), typeof (DeathManager), typeof (QuestManager),
			typeof (PrefsManager), typeof (DamageManager), typeof (CollectLocalizer), typeof (Localizer)) { tag = "GameController" };
		PrefsManager prefs = controller.GetComponent<PrefsManager> ();
		QuestManager quests = controller.GetComponent<QuestManager> ();
		DeathManager deaths = controller.GetComponent<DeathManager> ();
		EnemyLocalize names = controller.GetComponent<EnemyLocalize> ();
		Localizer texts = controller.GetComponent<Localizer> ();
		texts.game = true;

		// The hero carries its movement, sound and health components on one object; the animated
		// model and the hit spheres are its children.
		GameObject hero = new GameObject ("Player", typeof (CharacterController), typeof (AudioSource), typeof (Player), typeof (PlayerHealther)) { tag = "Player" };
		Player player = hero.GetComponent<Player> ();
		// Clips named after the field with an index appended, so this gives attackSounds0 to
		// attackSounds3.
		player.attackSounds = Parts.Clips ("attackSounds", 4);
		player.getHitSounds = Parts.Clips ("getHitSounds", 4);
		player.deathSound = Parts.Clip ("deathSound");
		player.looseSound = Parts.Clip ("looseSound");
		player.collectSound = Parts.Clip ("collectSound");
		player.jumpSound = Parts.Clip ("jumpSound");
		// Animation events are sent to the animator's own object, so the E, D and NewEvent events
		// below reach the Model child, where PlayerAttacker sits.
		Animator model = Parts.Make ("Model", hero.transform, typeof (Animator), typeof (PlayerAttacker)).GetComponent<Animator> ();
		PlayerAttacker attacker = model.GetComponent<PlayerAttacker> ();
		attacker.footstepSounds = Parts.Clips ("footstepSounds", 4);
		attacker.spheres = new Collider[4];
		// There is one hit sphere per attack, 1.5 units ahead of the hero with radius 1.5, as a
		// trigger that starts disabled.
		for (int i = 0; i < 4; i++) {
			// A fresh copy per pass is needed because the when lambda below captures it; capturing
			// the shared loop variable i would make every clip compare against 4 once the loop has
			// ended.
			int attack = i + 1;
			attacker.spheres[i] = Parts.Make ("HitSphere" + i, hero.transform, typeof (SphereCollider), typeof (PlayerDamager)).GetComponent<SphereCollider> ();
			attacker.spheres[i].transform.localPosition = new Vector3 (0f, 0f, 1.5f);
			attacker.spheres[i].isTrigger = true;
			attacker.spheres[i].radius = 1.5f;
			attacker.spheres[i].enabled = false;
			// Each attack clip plays while the Attack parameter equals its number, and Attack4
			// lasts 1.2 s while the others last 0.8 s. Animator.Tick takes the first listed clip
			// whose when holds, so these clips come before Walk, and an attack outranks walking.
			// Events E at 0.25 s and D at 0.5 s carry i, the sphere index from 0 to 3, not the
			// attack number: Attack2 sends 1.
			model.clips.Add (new AnimationClip { name = "Attack" + attack, length = attack == 4 ? 1.2f : 0.8f, when = a => a.GetInteger ("Attack") == attack,
				endState = new PlayerAttackFinisher (), events = new[] { Event ("E", 0.25f, i), Event ("D", 0.5f, i) } });
		}
		// Walk loops while Speed is above zero and sends NewEvent twice in every 0.6 s cycle, at
		// 0.1 s and 0.4 s. Being listed last, it is chosen only when no attack clip's condition
		// holds.
		model.clips.Add (new AnimationClip { name = "Walk", length = 0.6f, loop = true, when = a => a.GetFloat ("Speed") > 0f,
			events = new[] { Event ("NewEvent", 0.1f, 0), Event ("NewEvent", 0.4f, 0) } });
		// ExtraDamage starts inactive, and once it is shown its DisableTimer is set to 10 seconds.
		player.extraDamage = Parts.Make ("ExtraDamage", hero.transform, typeof (DisableTimer));
		player.extraDamage.GetComponent<DisableTimer> ().tm = 10f;
		player.extraDamage.SetActive (false);
		prefs.levelUp = Parts.Make ("LevelUp", hero.transform, typeof (ParticleSystem)).GetComponent<ParticleSystem> ();

		GameObject camera = new GameObject ("Main Camera", typeof (Camera), typeof (RpgCamera)) { tag = "MainCamera" };
		camera.GetComponent<RpgCamera> ().distance = 12f;
		// Shifting 1 by the layer index gives a mask with only the Ground bit set; for example, if
		// Ground were layer 8, the mask would be 256.
		camera.GetComponent<RpgCamera> ().collisionLayers = 1 << LayerMask.NameToLayer ("Ground");
		// An empty object on the Ground layer, so that it falls within the camera's collision
		// mask.
		new GameObject ("Terrain") { layer = LayerMask.NameToLayer ("Ground") };

		Transform world = new GameObject ("World Canvas").transform;
		// This inactive bar is the template that DeathManager receives as pooledSlider. The slider
		// and label must be its children, because EnergyBarFollowObject finds them with
		// GetComponentInChildren.
		GameObject bar = Parts.UI ("EnergyBar", world, false).gameObject;
		bar.AddComponent<EnergyBarFollowObject> ();
		Parts.Slider ("EnergyBarSlider", bar.transform);
		Parts.Label ("EnergyBarText", bar.transform, "");
		deaths.pooledSlider = bar;
		// The Text sits on the number's own object, which GetComponentInChildren in
		// DamageFollow.SetValues also searches. The inactive template hides itself 1.5 s after
		// use.
		GameObject number = Parts.Label ("DamageNumber", world, "").gameObject;
		number.AddComponent<DamageFollow> ();
		number.AddComponent<DisableTimer> ().tm = 1.5f;
		number.SetActive (false);
		controller.GetComponent<DamageManager> ().number = number;
		// The splat template is also inactive, and its timer is one second.
		deaths.splatPrefab = new GameObject ("BloodSplat", typeof (DisableTimer));
		deaths.splatPrefab.GetComponent<DisableTimer> ().tm = 1f;
		deaths.splatPrefab.SetActive (false);
		quests.posObject = new GameObject ("QuestMarker");
		quests.posObject.SetActive (false);
		player.collectPrefab = new GameObject ("CollectEffect", typeof (ParticleSystem)).GetComponent<ParticleSystem> ();

		// Two Hostile wolves and two Cowardly deer sit 18 units along right and -right, and one
		// Hostile bear sits far off at x = 130. The last two numbers of each call are the Level's
		// min and max.
		List<Creature> creatures = new List<Creature> {
			Spawn (0, Creature.Type.Hostile, right * 18f, 2, 3),
			Spawn (0, Creature.Type.Hostile, right * 18f + forward * 6f, 2, 3),
			Spawn (1, Creature.Type.Cowardly, right * -18f, 1, 2),
			Spawn (1, Creature.Type.Cowardly, right * -18f - forward * 5f, 1, 2),
			Spawn (2, Creature.Type.Hostile, new Vector3 (130f, 0f, 0f), 4, 5)
		};
		// DeathManager receives the creatures in spawn order.
		deaths.creatures = creatures.ToArray ();
		// The index order follows kinds, the same index Spawn uses to name a creature.
		names.creatures = kinds.Select (k => new EnemyLocalize.Loc { values = k.Split ('|') }).ToArray ();
		names.collects = collectibles.Select (k => new EnemyLocalize.Loc { values = k.Split ('|') }).ToArray ();
		names.playerNames = "Hero|Héroe|Герой|Herói|勇者|英雄|नायक|Held|영웅|Kahraman|Héros|Eroe".Split ('|');

		List<GameObject> items = new List<GameObject> ();
		// Quests alternate: an even index hunts a creature and an odd index collects items, which
		// gives 43 of each.
		quests.quests = new QuestManager.Quests[86];
		for (int i = 0; i < 86; i++) {
			QuestManager.Quests quest = quests.quests[i] = new QuestManager.Quests ();
			if (i % 2 == 0) {
				// The creature cycles with i / 2 % 3: i = 0 gives Wolf, 2 gives Deer, 4 gives Bear
				// and 6 gives Wolf again.
				quest.progressName = kinds[i / 2 % 3].Split ('|')[0];
				// With integer division, quests 0 to 18 need 1 kill, 20 to 38 need 2, and so on up
				// to 80 to 84, which need 5.
				quest.count = 1 + i / 20;
				// The quest takes the positions of every creature with that English name, so a
				// Wolf quest gets two points and a Bear quest gets one. This depends on Spawn
				// naming objects with the same field.
				quest.questPosition = creatures.Where (c => c.name == quest.progressName).Select (c => c.transform.position).ToArray ();
			} else {
				// The collectible cycles with i / 2 % 5: i = 1 gives Diamond, 3 gives Heart, and
				// 11 gives Diamond again. The count of 3 matches the three items made below.
				quest.progressName = collectibles[i / 2 % 5].Split ('|')[0];
				quest.count = 3;
				// The index in the name keeps each parent object's name unique.
				quest.questObject = new GameObject (quest.progressName + " quest " + i);
				// Quest 1 sits 4 units along -right. The others lie on a ring at angle i radians
				// and radius 10 + (i % 7) × 3, which ranges from 10 to 28; for i = 3 the radius is
				// 19 and place is about (-18.8, 0, 2.7). The ring radius is never zero, so the
				// normalized direction below is defined.
				Vector3 place = i == 1 ? right * -4f : new Vector3 (Mathf.Cos (i), 0f, Mathf.Sin (i)) * (10f + i % 7 * 3f);
				quest.questPosition = new Vector3[3];
				for (int j = 0; j < 3; j++) {
					// Each item is a trigger sphere of radius 1 tagged Collect, under the quest's
					// parent object.
					GameObject item = Parts.Make (quest.progressName, quest.questObject.transform, typeof (SphereCollider));
					item.tag = "Collect";
					item.GetComponent<SphereCollider> ().isTrigger = true;
					item.GetComponent<SphereCollider> ().radius = 1f;
					// The items step outward 2 units apart from place along its direction. For
					// quest 1 they land at 4, 6 and 8 units along -right, and each spot is stored
					// both as the item's position and as the quest's point.
					item.transform.position = quest.questPosition[j] = place + place.normalized * (2f * j);
					Parts.Make ("Model", item.transform, typeof (Animator));
					items.Add (item);
				}
				// Deactivating the parent hides all three items until the quest turns it back on.
				quest.questObject.SetActive (false);
			}
			// Every quest, of either kind, gets a sprite named after its English progressName.
			quest.image = Parts.Sprite (quest.progressName);
		}
		// CollectLocalizer receives all 129 items, three for each of the 43 collect quests.
		controller.GetComponent<CollectLocalizer> ().questObjects = items.ToArray ();

		Hud (controller, player, prefs, quests, names, texts);
	}

	/// <summary>
	/// The time is in seconds along the clip. Animator.Tick sends the event in the frame whose time
	/// step passes it, or at the clip's end.
	/// </summary>
	private static AnimationEvent Event (string function, float time, int parameter)
	{
		return new AnimationEvent { functionName = function, time = time, intParameter = parameter };
	}

	/// <summary>
	/// A creature named by its EnemyLocalize key and tagged by its kind; Level sits first.
	/// </summary>
	private static Creature Spawn (int kind, Creature.Type type, Vector3 position, int min, int max)
	{
		// The English field serves as the object's name and its tag; the quest lookup by name
		// depends on this.
		string name = kinds[kind].Split ('|')[0];
		GameObject g = new GameObject (name, typeof (Level), typeof (NavMeshAgent), typeof (CapsuleCollider), typeof (AudioSource), typeof (Sinking),
			typeof (Creature), typeof (CreatureHealther)) { tag = name };
		g.transform.position = position;
		// Sinking starts disabled on every creature.
		g.GetComponent<Sinking> ().enabled = false;
		g.GetComponent<Creature> ().type = type;
		Level level = g.GetComponent<Level> ();
		level.min = min;
		level.max = max;
		// Speeds, ranges and detection are the same for every creature; only min and max differ.
		level.walkSpeed = 2f;
		level.runSpeed = 5f;
		level.walkRange = 4f;
		level.attackSpeed = 1.5f;
		level.attackRange = 2f;
		level.detection = 8f;
		// The creature name prefixes each clip, giving for example Wolf attackSounds0 and Wolf
		// attackSounds1.
		level.attackSounds = Parts.Clips (name + " attackSounds", 2);
		level.deathSounds = Parts.Clips (name + " deathSounds", 2);
		level.getHitSounds = Parts.Clips (name + " getHitSounds", 2);
		// The Detection child is a trigger sphere with the default radius.
		Parts.Make ("Detection", g.transform, typeof (SphereCollider), typeof (CreatureDetection)).GetComponent<SphereCollider> ().isTrigger = true;
		Animator model = Parts.Make ("Model", g.transform, typeof (Animator), typeof (CreatureDamager)).GetComponent<Animator> ();
		// Neither attack clip has a when condition, so each starts only when played by name. Both
		// last one second, send NewEvent at mid-clip to the Model, where CreatureDamager sits, and
		// end in a CreatureAttackFinisher.
		for (int i = 1; i <= 2; i++)
			model.clips.Add (new AnimationClip { name = "Attack" + i, length = 1f, endState = new CreatureAttackFinisher (), events = new[] { Event ("NewEvent", 0.5f, 0) } });
		return g.GetComponent<Creature> ();
	}

	/// <summary>
	/// Builds the screen HUD, which mostly lives at the top level (a null parent), then the death
	/// panel, the menu panels and the localized texts, and assigns each element to the field that
	/// drives it.
	/// </summary>
	private static void Hud (GameObject controller, Player player, PrefsManager prefs, QuestManager quests, EnemyLocalize names, Localizer texts)
	{
		prefs.levelUpSound = Parts.Clip ("levelUpSound");
		prefs.upgradeSound = Parts.Clip ("upgradeSound");
		prefs.nextSound = Parts.Clip ("nextSound");
		prefs.levelText = Parts.Label ("LevelText", null, "1");
		prefs.expSlider = Parts.Filled ("ExpSlider", null);
		PlayerHealther healther = player.GetComponent<PlayerHealther> ();
		healther.healthSlider = Parts.Filled ("HealthSlider", null);
		healther.healthText = Parts.Label ("HealthText", null, "");
		names.playerName = Parts.Label ("PlayerName", null, "Hero");

		// Each attack button gets a cooldown overlay that is hidden at start.
		player.cooldowns = new Animator[4];
		for (int i = 0; i < 4; i++) {
			// This copy exists for the same capture reason as in Build, so button 1 calls
			// Attack(1) and not Attack(5).
			int attack = i + 1;
			Transform button = Parts.Button ("Attack" + attack, null, () => player.Attack (attack)).transform;
			Image overlay = Parts.Filled ("Attack" + attack + "Cooldown", button);
			overlay.gameObject.AddComponent<Disabler> ();
			player.cooldowns[i] = overlay.gameObject.AddComponent<Animator> ();
			// The Cooldown clip's when is always true, so Tick starts it again whenever the
			// animator is idle. The curve sets fillAmount to 1 − t, so half-way through, at 1 s,
			// the fill is 0.5. DisableObject sits at exactly 2 s, the clip's length, so it fires
			// through the end-of-clip check.
			player.cooldowns[i].clips.Add (new AnimationClip { name = "Cooldown", length = 2f, when = a => true, curve = (a, t) => a.GetComponent<Image> ().fillAmount = 1f - t,
				events = new[] { Event ("DisableObject", 2f, 0) } });
			overlay.gameObject.SetActive (false);
		}
		// The Run button also carries the Image whose sprite swaps between walk and run, and it
		// starts on the walk sprite.
		player.runWalkImage = Parts.Button ("Run", null, player.SwitchRun).gameObject.AddComponent<Image> ();
		player.walkSprite = player.runWalkImage.sprite = Parts.Sprite ("walkSprite");
		player.runSprite = Parts.Sprite ("runSprite");
		Parts.UI ("Jump", null).gameObject.AddComponent<Jumper> ();

		quests.questImage = Parts.UI ("QuestImage", null).gameObject.AddComponent<Image> ();
		quests.questName = Parts.Label ("QuestName", null, "");
		quests.questProgress = Parts.Label ("QuestProgress", null, "");
		quests.questPrize = Parts.Label ("QuestPrize", null, "");
		quests.noMoreIcon = Parts.Sprite ("noMoreIcon");
		quests.noMore = Parts.UI ("NoMore", null, false).gameObject;
		quests.noMore.AddComponent<Image> ().sprite = quests.noMoreIcon;
		quests.completedSound = Parts.Clip ("completedSound");
		quests.newSound = Parts.Clip ("newSound");
		// The notification banner starts inactive, 75 units above its anchor, with its icon,
		// prize, state and next-button as children.
		RectTransform banner = Parts.UI ("Notification", null, false);
		banner.anchoredPosition = new Vector2 (0f, 75f);
		quests.notification = banner.gameObject.AddComponent<Notification> ();
		quests.notiIcon = Parts.UI ("NotiIcon", banner).gameObject.AddComponent<Image> ();
		quests.notiPrize = Parts.Label ("NotiPrize", banner, "");
		quests.notiState = Parts.Label ("NotiState", banner, "");
		quests.notiNext = Parts.UI ("NotiNext", banner, false).gameObject;
		prefs.upArrow = Parts.UI ("UpArrow", null).gameObject;
		prefs.upArrow.AddComponent<Image> ().sprite = Parts.Sprite ("upArrow");

		player.deathPanel = Parts.UI ("DeathPanel", null, false).gameObject;
		Text died = Parts.Label ("DeathText", player.deathPanel.transform, "You died");
		// Scene indexes follow Engine's registration order: 1 reloads this game scene and 0 goes
		// to the menu.
		Text restart = Parts.Label ("RestartText", Parts.Button ("Restart", player.deathPanel.transform, () => prefs.GoScene (1)).transform, "Restart");
		Text menu = Parts.Label ("MenuText", Parts.Button ("Menu", player.deathPanel.transform, () => prefs.GoScene (0)).transform, "Menu");
		// The Countdown sits on a label inside AdNotice on the death panel, with start set to 1.
		Countdown countdown = Parts.Label ("Countdown", Parts.UI ("AdNotice", player.deathPanel.transform), "").gameObject.AddComponent<Countdown> ();
		countdown.start = 1;

		RectTransform group = Parts.UI ("Panels", null, false);
		HudTween tween = group.gameObject.AddComponent<HudTween> ();
		// The panel group starts inactive, and its closed position is the one it is placed at, 700
		// units down.
		tween.closePos = group.anchoredPosition = new Vector2 (0f, -700f);
		Parts.Button ("MenuButton", null, tween.ChangePos);
		PanelManager panels = group.gameObject.AddComponent<PanelManager> ();
		group.gameObject.AddComponent<AudioSource> ();
		panels.tabSound = Parts.Clip ("tabSound");
		panels.clickSound = Parts.Clip ("clickSound");
		// The Select overload with an index activates only the first panel, Stats; Map and
		// Settings start inactive.
		panels.panels = new[] { "Stats", "Map", "Settings" }.Select ((p, i) => Parts.UI (p, group, i == 0).gameObject).ToArray ();
		panels.tabs = new RectTransform[3];
		Text[] tabs = new Text[3];
		for (int i = 0; i < 3; i++) {
			// This copy is needed because each tab's lambda captures it.
			int tab = i;
			panels.tabs[i] = (RectTransform)Parts.Button ("Tab" + i, group, () => panels.OpenPanel (tab)).transform;
			// Each tab label starts as its panel's name, such as Map.
			tabs[i] = Parts.Label ("Tab" + i + "Text", panels.tabs[i], panels.panels[i].name);
		}
		panels.minimap = Parts.UI ("Minimap", null, false).gameObject;
		panels.minimap.AddComponent<Image> ().sprite = Parts.Sprite ("minimap");
		// MinimapEnabler sits on the Map panel and receives an inactive minimap camera.
		MinimapEnabler map = panels.panels[1].AddComponent<MinimapEnabler> ();
		map.cam = new GameObject ("MinimapCamera", typeof (Camera));
		map.cam.SetActive (false);

		Transform stats = panels.panels[0].transform;
		prefs.levelTextPanel = Parts.Label ("LevelTextPanel", stats, "1");
		prefs.experienceText = Parts.Label ("ExperienceText", stats, "");
		// There are four stat labels, three upgrade sliders and three buttons; upgrade button k
		// calls UpgradeStat(k) for k from 0 to 2.
		prefs.statTexts = new[] { "HealthStat", "SpeedStat", "CooldownStat", "DamageStat" }.Select (s => Parts.Label (s, stats, "")).ToArray ();
		prefs.upSliders = new[] { "VitalitySlider", "StrenghtSlider", "DexteritySlider" }.Select (s => Parts.Slider (s, stats)).ToArray ();
		prefs.upButtons = new Button[3];
		for (int i = 0; i < 3; i++) {
			int stat = i;
			prefs.upButtons[i] = Parts.Button ("Upgrade" + i, stats, () => prefs.UpgradeStat (stat));
		}
		prefs.pointText = Parts.Label ("PointText", stats, "");
		// There are four skill locks, each given the same skillLock sprite.
		prefs.skillLocks = Enumerable.Range (0, 4).Select (i => Parts.UI ("SkillLock" + i, stats).gameObject).ToArray ();
		foreach (GameObject skillLock in prefs.skillLocks)
			skillLock.AddComponent<Image> ().sprite = Parts.Sprite ("skillLock");
		Text sound = Parts.Label ("SoundText", panels.panels[2].transform, "Sound");
		prefs.soundSlider = Parts.Slider ("SoundSlider", panels.panels[2].transform);
		// Moving the sound slider calls SetSound with the new value.
		prefs.soundSlider.onValueChanged.AddListener (prefs.SetSound);

		new GameObject ("Ads", typeof (Ads));

		// Each entry pairs a Text made above with its twelve strings, split at '|'.
		texts.objects = new[] {
			Parts.Localized (tabs[0], "Stats|Estadísticas|Статы|Atributos|ステータス|属性|आँकड़े|Werte|능력치|İstatistik|Stats|Statistiche"),
			Parts.Localized (tabs[1], "Map|Mapa|Карта|Mapa|マップ|地图|नक्शा|Karte|지도|Harita|Carte|Mappa"),
			Parts.Localized (tabs[2], "Settings|Ajustes|Настройки|Configurações|設定|设置|सेटिंग्स|Einstellungen|설정|Ayarlar|Paramètres|Impostazioni"),
			Parts.Localized (sound, "Sound|Sonido|Звук|Som|サウンド|声音|ध्वनि|Ton|소리|Ses|Son|Suono"),
			Parts.Localized (died, "You died|Has muerto|Вы погибли|Você morreu|死亡しました|你死了|आप मर गए|Du bist gestorben|사망했습니다|Öldün|Vous êtes mort|Sei morto"),
			Parts.Localized (restart, "Restart|Reiniciar|Заново|Reiniciar|リスタート|重新开始|फिर से शुरू|Neustart|재시작|Yeniden|Recommencer|Ricomincia"),
			Parts.Localized (menu, "Menu|Menú|Меню|Menu|メニュー|菜单|मेनू|Menü|메뉴|Menü|Menu|Menu")
		};
	}
}
