/*
 * Coordinates creatures centrally. Once a second it keeps active only living creatures within
 * range of the player. It broadcasts each death to every creature so they drop that target,
 * credits player kills to quests and bonuses, and pools energy-bar sliders and blood splats.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeathManager : MonoBehaviour
{
	public Creature[] creatures;
	public GameObject pooledSlider, splatPrefab;

	private EnemyLocalize localizer;
	private Transform player, canvas;
	private QuestManager quester;
	private PrefsManager prefser;
	private float range = 120f;
	private List<GameObject> pool = new List<GameObject>();
	private List<GameObject> splats = new List<GameObject> ();

	void Start ()
	{
		quester = GetComponent<QuestManager> ();
		prefser = GetComponent<PrefsManager> ();

		canvas = GameObject.Find ("World Canvas").transform;
		pool.Add (pooledSlider);
		localizer = GetComponent<EnemyLocalize> ();
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Check runs immediately and then every second.
		InvokeRepeating ("Check", 0f, 1f);
		int l = PlayerPrefs.GetInt ("Language");

		// Language 0 keeps the names as they are; any other language index translates each
		// creature's name through EnemyLocalize, keyed by its base-language name.
		if (l > 0) 
		{
			for (int i = 0; i < creatures.Length; i++)
				creatures [i].transform.name = localizer.SetName (creatures [i].transform.name);
		}
	}

	private void Check ()
	{
		for (int i = 0; i < creatures.Length; i++) 
			creatures [i].gameObject.SetActive ((Vector3.Distance (creatures [i].transform.position, player.position) < range) && creatures[i].alive);
	}

	public void CreatureDead (Transform t, bool killedByPlayer, float h)
	{
		for (int i = 0; i < creatures.Length; i++) 
			creatures [i].TargetDead (t);

		if(killedByPlayer)
		{
			// Credit is keyed by the object's name, which may already be the translated one.
			quester.KilledEnemy (t.name);
			prefser.AddBonuses (h, t);
		}
	}

	public EnergyBarFollowObject AddSlider ()
	{
		GameObject slider = GetPooledSlider ();
		slider.SetActive (true);

		return slider.GetComponent<EnergyBarFollowObject> ();
	}

	public GameObject GetPooledSlider ()
	{
		for(int i = 0; i < pool.Count; i++)
		{
			if(!pool[i].activeInHierarchy)
				return pool[i];
		}

		GameObject slider = Instantiate (pooledSlider);
		slider.transform.SetParent (canvas, false);
		pool.Add(slider);
		return slider;
	}

	public void SendBloodSplat (Vector3 pos)
	{
		GameObject splat = GetPooledSplat ();
		splat.transform.position = pos + GetBloodPosition ();
		splat.SetActive (true);
	}

	private Vector3 GetBloodPosition()
	{
	    // Places the splat 2 to 2.5 units above the position, with up to half a unit of horizontal
	    // scatter.
	    return new Vector3 (Random.Range (-0.5f, 0.5f), Random.Range (2f, 2.5f), Random.Range (-0.5f, 0.5f));
	}

	public GameObject GetPooledSplat ()
	{
		for(int i = 0; i < splats.Count; i++)
		{
			if(!splats[i].activeInHierarchy)
				return splats[i];
		}

		GameObject splat = Instantiate (splatPrefab);
		splats.Add(splat);
		return splat;
	}
}
