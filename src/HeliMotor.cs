/*
 * Tilts the object each frame from stored accel and steer inputs and slides it sideways by steer.
 */
using UnityEngine;

public class HeliMotor : MonoBehaviour {

	protected float accel;
	protected float steer;

	public float maxRollAngle = 30f;
	public float maxPitchAngle = 15f;

	public float horizSpeed = 0.6f;

	public virtual void Update () {
		transform.localEulerAngles = new Vector3(accel * maxPitchAngle, transform.localEulerAngles.y, transform.localEulerAngles.z);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, steer * maxRollAngle);
		transform.position += -horizSpeed * Vector3.right * steer * Time.timeScale;
	}

	public void SetAccel(float v) {
		accel = v;
	}

	public void SetSteer(float v) {
		// Stores the negated input, so positive v rolls by -v*maxRollAngle and moves toward +x.
		steer = -v;
	}

}
