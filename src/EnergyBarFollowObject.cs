using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pooled health bar on the World Canvas: shows a creature's level and name and keeps offset units
/// above it.
/// </summary>
public class EnergyBarFollowObject : MonoBehaviour
{
	private Slider slider;
	private Text text;
	private Transform target;
	private float offset;

	void Awake ()
	{
		slider = GetComponentInChildren<Slider> ();
		text = GetComponentInChildren<Text> ();
	}

	void LateUpdate ()
	{
		transform.position = target.position + Vector3.up * offset;
	}

	public void SetFirstValue (float current, float max, float offset, int level, Transform target)
	{
		this.offset = offset;
		this.target = target;
		text.text = "(" + level + ") " + target.name;
		ChangeValue (current, max);
		LateUpdate ();
	}

	public void ChangeValue (float current, float max)
	{
		slider.value = current / max;
	}
}
