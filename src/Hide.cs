/*
 * Turns off this object's Renderer on Start, so it is invisible but otherwise active.
 */
using UnityEngine;

public class Hide : MonoBehaviour {
	void Start () {
		GetComponent<Renderer>().enabled = false;
	}
}
