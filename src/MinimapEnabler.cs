/*
 * Activates cam together with this component and deactivates it when the component is disabled.
 */
using UnityEngine;

public class MinimapEnabler : MonoBehaviour
{
	public GameObject cam;

	private void OnEnable()
	{
		cam.SetActive(true);
	}

	private void OnDisable()
	{
		if (cam)
		{
			cam.SetActive(false);
		}
	}
}
