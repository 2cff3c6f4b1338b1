/*
 * Pools floating damage-number objects under the world canvas. SendNumber reuses an inactive one
 * or instantiates another, then fills it through DamageFollow and shows it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DamageManager : MonoBehaviour
{
	public GameObject number;

	private Transform canvas;
	private List<GameObject> numberPool = new List<GameObject>();

	void Start ()
	{
		canvas = GameObject.Find ("World Canvas").transform;
		// The template object is the first pool entry, so it is reused whenever it is inactive.
		numberPool.Add (number);
	}

	public void SendNumber (Transform t, string txt, float offset, Color color)
	{
		GameObject numb = GetPooledNumber ();

		numb.GetComponent<DamageFollow> ().SetValues (t, txt, offset, color); 
		numb.SetActive (true);
	}

	private GameObject GetPooledNumber ()
	{
		for(int i = 0; i < numberPool.Count; i++)
		{
			if(!numberPool[i].activeInHierarchy)
				return numberPool[i];
		}

		GameObject newNumber = Instantiate (number);
		newNumber.transform.SetParent (canvas, false);
		numberPool.Add (newNumber);
		return newNumber;
	}
}
