/*
 * The first time either player enters this trigger, it reports once to the scene's Completion
 * object, and pressed blocks any later report.
 */
using UnityEngine;

public class LevelCompleted : MonoBehaviour {

	private bool pressed = false;

	private Completion comp;

	void Start () {
		comp = FindObjectOfType(typeof(Completion)) as Completion;
	}

	void OnTriggerEnter2D (Collider2D col) {
		if ((col.gameObject.tag == "Player1" || col.gameObject.tag == "Player2") && pressed == false) {
			pressed = true;
			comp.CompletedLevel();
		}
	}
}
