/*
 * Tracks which players are inside this trigger and, on every physics step while they are, sets
 * that player's velocity straight down at 50 units per second.
 */
using UnityEngine;

public class Fall : MonoBehaviour {

	public Transform player1;
	public Transform player2;

	bool on1 = false;
	bool on2 = false;

	void FixedUpdate () {
		if (on1 == true) {
			// This is reassigned every physics step until OnTriggerExit2D clears the flag.
			player1.rigidbody2D.velocity = new Vector2 (0, -50);
		}

		if (on2 == true) {
			player2.rigidbody2D.velocity = new Vector2 (0, -50);
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "Player1") {
			on1 = true;
		}

		if (col.gameObject.tag == "Player2") {
			on2 = true;
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.tag == "Player1") {
			on1 = false;
		}
		
		if (col.gameObject.tag == "Player2") {
			on2 = false;
		}
	}
}
