/*
 * Eases the camera with SmoothDamp so that target drifts toward the centre of the view, keeping
 * the damping velocity between frames.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {

	public Transform target;
	
	public float dampTime = 1f;
	private Vector3 velocity = Vector3.zero;

	void Update () 
	{
		if(target)
		{
			Vector3 point = camera.WorldToViewportPoint(target.position);
			// Offset from the world point at the viewport centre, at target's depth, to target;
			// adding it to the camera position centres the target.
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
			Vector3 destination = transform.position + delta;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
