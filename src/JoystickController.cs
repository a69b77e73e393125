using UnityEngine;

/// <summary>
/// Passes tilt (Gyro) or the on-screen stick's axes (Joystick) on to the heli as steer and accel.
/// </summary>
public class JoystickController : MonoBehaviour {

	public static JoystickController instance;

	public GameObject joystick;

	void Awake () {
		instance = this;
	}

	void Start () {
		RefreshControlType ();
	}

	void Update () {
		PlayerHeli heli = GameController.instance.heli;
		if (heli == null)
			return;
		if (StorageController.MobileControlType == (int)MobileControlType.Joystick) {
			heli.SetSteer (Input.GetAxis ("Horizontal"));
			heli.SetAccel (Input.GetAxis ("Vertical"));
		} else {
			heli.SetSteer (Input.acceleration.x);
			heli.SetAccel (Input.acceleration.y);
		}
	}

	public void RefreshControlType () {
		joystick.SetActive (StorageController.MobileControlType == (int)MobileControlType.Joystick);
	}
}
