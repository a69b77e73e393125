using UnityEngine;

public class HeliGunsController : MonoBehaviour {

	public Gun[] guns;
	public int bulletLayer;
	public Transform target;

	public void StartShoot (BulletType type) {
		for (int i = 0; i < guns.Length; i++) {
			if (guns [i].bulletType == type) {
				guns [i].target = target;
				guns [i].StartShoot (bulletLayer);
			}
		}
	}

	public void StopShoot () {
		for (int i = 0; i < guns.Length; i++)
			guns [i].StopShoot ();
	}
}
