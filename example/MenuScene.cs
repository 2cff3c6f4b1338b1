// Scene 0, the main menu, as the engine would load it.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the main menu in code: a language picker, Play and Exit, a loading panel and resolution
/// and quality settings, each wired to the component that handles it.
/// </summary>
public static class MenuScene
{
	public static void Build ()
	{
		GameObject menu = new GameObject ("Menu", typeof (MainMenu), typeof (Localizer));
		MainMenu main = menu.GetComponent<MainMenu> ();
		// There are twelve flags, one for each language index, and ActiveFlag starts on flag 0.
		main.flags = new Sprite[12];
		for (int i = 0; i < 12; i++)
			main.flags[i] = Parts.Sprite ("Flag" + i);
		main.activeFlag = Parts.UI ("ActiveFlag", null).gameObject.AddComponent<Image> ();
		main.activeFlag.sprite = main.flags[0];

		RectTransform languages = Parts.UI ("LanguagePanel", null, false);
		main.tween = languages.gameObject.AddComponent<HudTween> ();
		// The language panel starts inactive at 600 units down, which is also its closed position,
		// and the Languages button toggles it.
		main.tween.closePos = languages.anchoredPosition = new Vector2 (0f, -600f);
		Text title = Parts.Label ("LanguagesText", languages, "Languages");
		Parts.Button ("Languages", null, () => main.tween.ChangePos ());
		for (int i = 0; i < 12; i++) {
			// A per-pass copy keeps each flag button on its own index, from 0 to 11.
			int language = i;
			Parts.Button ("Flag" + i, languages, () => main.ChangeLanguage (language));
		}
		Text play = Parts.Label ("PlayText", Parts.Button ("Play", null, main.StartGame).transform, "Play");
		Text exit = Parts.Label ("ExitText", Parts.Button ("Exit", null, main.Exit).transform, "Exit");
		// The loading panel and its slider start hidden.
		main.loadingPanel = Parts.UI ("LoadingPanel", null, false).gameObject;
		Text loading = Parts.Label ("LoadingText", main.loadingPanel.transform, "Loading...");
		main.loadingSlider = Parts.Slider ("LoadingSlider", main.loadingPanel.transform);

		new GameObject ("Ads", typeof (Ads), typeof (ResolutionSetter));
		ResolutionManager settings = Parts.UI ("Settings", null).gameObject.AddComponent<ResolutionManager> ();
		Text resolution = Parts.Label ("ResolutionText", settings.transform, "Resolution");
		Text quality = Parts.Label ("QualityText", settings.transform, "Quality");
		settings.tickRes = Parts.UI ("ResolutionTick", settings.transform);
		settings.tickQuality = Parts.UI ("QualityTick", settings.transform);
		// Three resolution buttons and three quality buttons pass their choice, from 0 to 2, using
		// the same per-pass copy.
		for (int i = 0; i < 3; i++) {
			int choice = i;
			Parts.Button ("Res" + i, settings.transform, () => settings.ChangeResolution (choice));
			Parts.Button ("Quality" + i, settings.transform, () => settings.ChangeQuality (choice));
		}

		// These six texts get their twelve translations in the Localizer on the Menu object.
		menu.GetComponent<Localizer> ().objects = new[] {
			Parts.Localized (play, "Play|Jugar|Играть|Jogar|プレイ|开始|खेलें|Spielen|플레이|Oyna|Jouer|Gioca"),
			Parts.Localized (exit, "Exit|Salir|Выход|Sair|終了|退出|बाहर निकलें|Beenden|종료|Çıkış|Quitter|Esci"),
			Parts.Localized (loading, "Loading...|Cargando...|Загрузка...|Carregando...|読み込み中...|加载中...|लोड हो रहा है...|Laden...|로딩 중...|Yükleniyor...|Chargement...|Caricamento..."),
			Parts.Localized (resolution, "Resolution|Resolución|Разрешение|Resolução|解像度|分辨率|रिज़ॉल्यूशन|Auflösung|해상도|Çözünürlük|Résolution|Risoluzione"),
			Parts.Localized (quality, "Quality|Calidad|Качество|Qualidade|品質|画质|गुणवत्ता|Qualität|품질|Kalite|Qualité|Qualità"),
			Parts.Localized (title, "Languages|Idiomas|Языки|Idiomas|言語|语言|भाषाएँ|Sprachen|언어|Diller|Langues|Lingue")
		};
	}
}
