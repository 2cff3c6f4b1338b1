/*
 * Renames each object in questObjects once at startup, using the SetCollect method of the sibling
 * EnemyLocalize component.
 */
using UnityEngine;

public class CollectLocalizer : MonoBehaviour
{
	public GameObject[] questObjects;

	private EnemyLocalize localizer;

	private void Start()
	{
		localizer = GetComponent<EnemyLocalize>();
		for (int i = 0; i < questObjects.Length; i++)
		{
			questObjects[i].name = localizer.SetCollect(questObjects[i].name);
		}
		// Only this component is destroyed, so the renamed objects and EnemyLocalize stay in
		// place.
		Object.Destroy(this);
	}
}
