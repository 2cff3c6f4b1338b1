/*
 * Translates names by a language index read from PlayerPrefs. Each Loc row holds one name per
 * language, and index 0 is the key being searched.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyLocalize : MonoBehaviour
{
	[System.Serializable]
	public class Loc
	{
		/// <summary>
		/// One slot per language index.
		/// </summary>
		public string[] values = new string[12];     
	}
	public Loc[] creatures, collects;
	public Text playerName;
	public string[] playerNames = new string[12];
	private int lang;

	void Awake ()
	{
		lang = PlayerPrefs.GetInt ("Language");
		SetPlayerNames ();
	}

	private void SetPlayerNames ()
	{
		playerName.text = playerNames [lang];
	}

	public string SetName (string name)
	{
		for(int i = 0; i < creatures.Length; i++)
		{
			if(name == creatures[i].values[0])
				return creatures[i].values[lang];
		}

		// Names with no matching row come back as "ERROR".
		return "ERROR";
	}

    public string SetCollect(string name)
    {
        for (int i = 0; i < collects.Length; i++)
        {
            if (name == collects[i].values[0])
                return collects[i].values[lang];
        }

		Debug.Log ("Error");
        return "ERROR";
    }
}
