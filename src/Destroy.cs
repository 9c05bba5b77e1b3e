/*
 * When a player tagged Player1 or Player2 enters this trigger, that player's Transform is moved to
 * location's position.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	public Transform player1;
	public Transform player2;
	public Transform location;

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "Player1") {
			player1.transform.position = location.transform.position;
		}
		if (col.gameObject.tag == "Player2") {
			player2.transform.position = location.transform.position;
		}
	}
}
