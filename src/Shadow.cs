/*
 * Each frame, rotates this object about the z axis to follow the direction from LightSource to
 * player.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {

	public Transform player;
	public Transform LightSource;

	
	float distX;
	float distY;
	float angle;

	void Update () {
		distX = player.position.x - LightSource.position.x;
		distY = player.position.y - LightSource.position.y;
		// Atan2 gives the direction in degrees: with the player directly right of the light it is
		// 0, and the object's rotation becomes 90.
		angle = Mathf.Atan2(distY,distX) * 180/ Mathf.PI;
		transform.rotation = Quaternion.AngleAxis( angle + 90, Vector3.forward);
	}
}
