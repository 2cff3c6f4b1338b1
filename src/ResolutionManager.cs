/*
 * Handles the options menu for resolution and quality. Each choice is passed to the
 * ResolutionSetter on the object named "Ads", and a tick marker moves under the chosen button.
 * Start reads the current settings so the ticks match the saved state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResolutionManager : MonoBehaviour
{
	private ResolutionSetter res;

	private Vector2 size;

	public RectTransform tickRes;

	public RectTransform tickQuality;

	/// <summary>
	/// There are three marker positions, for choices 0, 1 and 2. Any other index is out of the
	/// array's range.
	/// </summary>
	private Vector2[] poses = new Vector2[]
	{
		new Vector2(-155.8f, -35.3f),
		new Vector2(0f, -35.3f),
		new Vector2(155.8f, -35.3f)
	};

	private void Start()
	{
		res = GameObject.Find("Ads").GetComponent<ResolutionSetter>();
		// The field name resulotion is used as the setter spells it.
		SetResTick(res.resulotion);
		SetQualityTick(res.quality);
	}

	public void ChangeResolution(int i)
	{
		res.ChangeResolution(i);
		SetResTick(i);
	}

	private void SetResTick(int i)
	{
		tickRes.anchoredPosition = poses[i];
	}

	public void ChangeQuality(int i)
	{
		res.ChangeQuality(i);
		SetQualityTick(i);
	}

	private void SetQualityTick(int i)
	{
		tickQuality.anchoredPosition = poses[i];
	}
}
