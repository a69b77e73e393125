using UnityEngine;

/// <summary>
/// An enemy vehicle. It aims its gun at the player's heli and opens fire once the heli comes
/// within fireDistance; at 0 hp it explodes and stops firing.
/// </summary>
public class Enemy : Vehicle, IDamageReciver {

	public ExplosionType explosionType;
	public Gun gun;
	public float fireDistance = 40f;
	bool isFiring;

	public bool isAlive {
		get { return hp > 0; }
	}

	void Update () {
		if (!isAlive || GameController.instance.heli == null)
			return;
		Transform heli = GameController.instance.heli.transform;
		gun.transform.rotation = Quaternion.LookRotation (heli.position - gun.transform.position);
		if (!isFiring && (heli.position - transform.position).sqrMagnitude < fireDistance * fireDistance) {
			isFiring = true;
			gun.StartShoot ();
		}
	}

	public void Damage (float val, int fromWhom = 0) {
		if (!isAlive)
			return;
		hp -= val;
		if (!isAlive) {
			PoolManager.instance.CreateVehicleExplosion (explosionType, transform.position, Quaternion.identity, transform);
			gun.StopShoot ();
		}
	}

	public void Heal (float val) {

	}
}
