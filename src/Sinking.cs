/*
 * Moves the object down 2 units per second for one second after each enable, then disables this
 * component and deactivates the object.
 */
using UnityEngine;

public class Sinking : MonoBehaviour
{
	private Vector3 speed = new Vector3(0f, -2f, 0f);

	private void OnEnable()
	{
		Invoke("DisableObject", 1f);
	}

	private void DisableObject()
	{
		enabled = false;
		gameObject.SetActive(false);
	}

	private void Update()
	{
		transform.Translate(speed * Time.deltaTime);
	}
}
