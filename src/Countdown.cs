/*
 * Counts down whole seconds in a Text, with the plus suffix after each number, and hides the
 * parent object when the count ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour
{
	private Text txt;

	public int start;

	public string plus;

	private void Awake()
	{
		txt = GetComponent<Text>();
	}

	private void OnEnable()
	{
		StartCoroutine("Count");
	}

	private IEnumerator Count()
	{
		txt.text = start + plus;
		// With start = 3, the text shows 3, then 2, then 1, one second apart, and the parent is
		// deactivated one second after 1 appears.
		for (int i = start - 1; i > 0; i--)
		{
			yield return new WaitForSeconds(1f);
			txt.text = i + plus;
		}
		yield return new WaitForSeconds(1f);
		transform.parent.gameObject.SetActive(false);
	}
}
