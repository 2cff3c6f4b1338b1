/*
 * Eases a UI element from its starting anchored position toward newPos, and snaps it back to the
 * start each time it is enabled.
 */
using UnityEngine;

public class Notification : MonoBehaviour
{
	private RectTransform rect;

	private Vector2 firstPos;

	public Vector2 newPos;

	private float speed = 4f;

	private void Awake()
	{
		rect = GetComponent<RectTransform>();
		// The position is captured in Awake, before any movement, so every enable restarts from
		// the authored spot.
		firstPos = rect.anchoredPosition;
	}

	private void OnEnable()
	{
		rect.anchoredPosition = firstPos;
	}

	private void Update()
	{
		rect.anchoredPosition = Vector2.Lerp(rect.anchoredPosition, newPos, Time.deltaTime * speed);
	}
}
