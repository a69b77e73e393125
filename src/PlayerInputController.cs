/*
 * Forwards UI shoot requests to the player helicopter, casting the integer button index to
 * BulletType.
 */
using UnityEngine;

public class PlayerInputController : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	public void Shoot(int index) {
		GameController.instance.heli.Shoot((BulletType)index);
	}

	public void StopShoot() {
		GameController.instance.heli.StopShoot();
	}

}
