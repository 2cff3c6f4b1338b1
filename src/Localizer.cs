/*
 * Sets UI texts from per-language string tables. In game mode it applies the saved Language
 * preference once and then removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localizer : MonoBehaviour
{
	[System.Serializable]
	public class Obje
	{
		public Text txt;

		/// <summary>
		/// Each slot is indexed by language number, and the language passed in must be below the
		/// array length.
		/// </summary>
		public string[] strings = new string[12];
	}

	public bool game;

	public Obje[] objects;

	private void Start()
	{
		if (game)
		{
			int language = PlayerPrefs.GetInt("Language");
			// Language 0 is skipped here, so the texts stay as authored when no other language is
			// saved.
			if (language > 0)
			{
				SetTexts(language);
			}
			Object.Destroy(this);
		}
	}

	public void SetTexts(int language)
	{
		for (int i = 0; i < objects.Length; i++)
		{
			string text = objects[i].strings[language];
			// A "//" marker in a stored string becomes a line break.
			objects[i].txt.text = text.Replace("//", "\n");
		}
	}
}
