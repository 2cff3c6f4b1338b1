/*
 * Switches between tab panels so that only the chosen panel is active, and shows the minimap only
 * while panel 1 is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelManager : MonoBehaviour {

	public GameObject[] panels;
	public RectTransform[] tabs;
	private int activePanel;

	public Image image;
	public Image image0;

	private AudioSource sounder;
	public AudioClip tabSound;
	public AudioClip clickSound;

	public GameObject minimap;

	void Start(){
		sounder = GetComponent<AudioSource> ();
	}

	public void OpenPanel (int i) {
		// activePanel starts at 0, so panel 0 counts as open at first; the old tab is narrowed to
		// 0.9 width and the new one is restored.
		if (activePanel == i)
			return;

		sounder.PlayOneShot (tabSound);
		panels [activePanel].SetActive (false);
		tabs [activePanel].localScale = new Vector3 (0.9f, 1f, 1f);

		activePanel = i;
		panels [activePanel].SetActive (true);
		tabs [i].localScale = Vector3.one;

		minimap.SetActive (i == 1);
	}
}
