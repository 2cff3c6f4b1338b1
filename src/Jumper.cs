/*
 * Forwards every pointer press on this UI object to Jump on the Player found by the "Player" tag
 * in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Jumper : MonoBehaviour, IPointerDownHandler {

	private Player playerScript;

	void Start () {
		playerScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
	}

	public void OnPointerDown (PointerEventData eventData){
		playerScript.Jump ();
	}
}
