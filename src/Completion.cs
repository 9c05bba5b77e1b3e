/*
 * Counts level completions reported to it and, once the count reaches howManyLevels, slides this
 * object toward the position moveTo had at Start, at speed units per second.
 */
using UnityEngine;

public class Completion : MonoBehaviour {
	public Transform moveTo;
	private Vector3 moveToPos;

	private bool move = false;

	private int levelsCompleted = 0;

	private float speed = 5.0f;

	private int howManyLevels = 3;

	void Start () {
		moveToPos = moveTo.transform.position;
	}

	public void CompletedLevel () {
		levelsCompleted++;
		// Equality rather than >= means only the third report starts the move, and later reports
		// do nothing.
		if (levelsCompleted == howManyLevels) {
			move = true;
		}
	}

	void Update () {
		if (move == true) {
			transform.position = Vector3.MoveTowards(transform.position, moveToPos, speed * Time.deltaTime);
			if (transform.position == moveTo.transform.position) {
				move = false;
			}
		}
	}
}
