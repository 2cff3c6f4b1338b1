/*
 * Deactivates its own game object tm seconds after each time this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableTimer : MonoBehaviour
{
	public float tm;

	private void OnEnable()
	{
		Invoke("DisableObject", tm);
	}

	private void DisableObject()
	{
		gameObject.SetActive(false);
	}
}
