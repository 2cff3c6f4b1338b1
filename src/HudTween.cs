/*
 * Slides a UI panel between closePos and openPos with eased interpolation. The panel is activated
 * before it opens and deactivated once it is fully closed. ChangePos toggles the panel, and a
 * coroutine watches for the slide's arrival.
 */
using System.Collections;
using UnityEngine;

public class HudTween : MonoBehaviour
{
	public Vector2 closePos;

	public Vector2 openPos;

	public float speed = 5f;

	private RectTransform rect;

	private Vector2 newPos;

	private bool open;

	private void Awake()
	{
		rect = GetComponent<RectTransform>();
		newPos = closePos;
	}

	private void Update()
	{
		// Lerping by deltaTime times speed covers a fixed share of the remaining gap each frame,
		// so the panel slows down as it nears newPos.
		rect.anchoredPosition = Vector2.Lerp(rect.anchoredPosition, newPos, Time.deltaTime * speed);
	}

	public void ChangePos()
	{
		// This runs before open is flipped. A closed panel is therefore activated first, since a
		// coroutine cannot be started on an inactive object.
		CheckDisable(true);
		open = !open;
		newPos = open ? openPos : closePos;
		// Stopping the coroutine first leaves only one watcher when the panel is toggled in the
		// middle of a slide.
		StopCoroutine("GoToPos");
		StartCoroutine("GoToPos");
	}

	private IEnumerator GoToPos()
	{
		while (Vector2.Distance(rect.anchoredPosition, newPos) > 0.1f)
		{
			yield return null;
		}
		// Here open has its new value, so only a finished close deactivates the panel.
		CheckDisable(false);
	}

	private void CheckDisable(bool b)
	{
		if (!open)
		{
			gameObject.SetActive(b);
		}
	}
}
