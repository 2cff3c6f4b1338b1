using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pooled floating number that rises over its target; a DisableTimer on the same object hides it,
/// which returns it to the pool.
/// </summary>
public class DamageFollow : MonoBehaviour
{
	private Text txt;
	private Transform target;
	private float offset;
	private float riseSpeed = 1f;

	void LateUpdate ()
	{
		offset += riseSpeed * Time.deltaTime;
		transform.position = target.position + Vector3.up * offset;
	}

	/// <summary>
	/// Called before the number is activated, so the Text is found here rather than in Awake.
	/// </summary>
	public void SetValues (Transform target, string text, float offset, Color color)
	{
		if (!txt)
			txt = GetComponentInChildren<Text> ();
		this.target = target;
		this.offset = offset;
		txt.text = text;
		txt.color = color;
		transform.position = target.position + Vector3.up * offset;
	}
}
