/*
 * Spins the object each frame by rotSpeed degrees, scaled by frame time.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	public Vector3 rotSpeed = Vector3.zero;   // per second
	
	void Update () {
		transform.Rotate (rotSpeed * Time.deltaTime);
	}
}
