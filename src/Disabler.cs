/*
 * Deactivates its own object when DisableObject is called. The method is private, so it can only
 * be reached by name.
 */
using UnityEngine;

public class Disabler : MonoBehaviour
{
	private void DisableObject()
	{
		gameObject.SetActive(false);
	}
}
