/*
 * Disables the blocker's collider while a player is inside this trigger and enables it again when
 * a player leaves.
 */
using UnityEngine;

public class Level1Trigger : MonoBehaviour {

	public Transform blocker;

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "Player1" || col.gameObject.tag == "Player2") {
			blocker.GetComponent<Collider2D>().enabled = false;
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.tag == "Player1" || col.gameObject.tag == "Player2") {
			// Either player leaving turns it back on, even if the other player is still inside.
			blocker.GetComponent<Collider2D>().enabled = true;
		}
	}
}
