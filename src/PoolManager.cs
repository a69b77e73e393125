/*
 * Singleton that spawns bullets, hit effects and vehicle explosions from prefabs assigned in the
 * Inspector. Awake publishes the instance, so callers such as bullets reach it through
 * PoolManager.instance from then on. Each Create method picks a prefab from the enum value with an
 * if-chain and instantiates it at the given position and rotation.
 */
using UnityEngine;

public class PoolManager : MonoBehaviour {

	public static PoolManager instance;
	public GameObject bulletPrefab;
	public GameObject missilePrefab;
	public GameObject hommingMissilePrefab;
	public GameObject tankBullet;

	public GameObject gunBulletHitFXPrefab;
	public GameObject smallMissileExplosion;
	public GameObject VehicleCrashFume;
	public GameObject CarExplosion;
	public GameObject TankExplosion;
	public GameObject HeliExplosion;

	void Awake () {
		instance = this;
	}

	void Start () {
		bulletPrefab.CreatePool (10);
		missilePrefab.CreatePool (10);
	}

	void Update () {
	
	}

	//FOR BULLETS
	public GameObject CreateBullet(BulletType bulletType, Vector3 pos, Quaternion rot, int layer = 0) {
		// MLRSRocket reuses the missile prefab. The requested layer, 0 by default, is set on the
		// new object before it is returned, so the caller can pick which layers the projectile
		// collides with.
		GameObject bullet = null;
		if (bulletType == BulletType.Bullet) {
			bullet = Instantiate (bulletPrefab, pos, rot) as GameObject;
		} else if (bulletType == BulletType.SmallMissile) {
			bullet = Instantiate (missilePrefab, pos, rot) as GameObject;
		} else if (bulletType == BulletType.HomingMissile) {
			bullet = Instantiate (hommingMissilePrefab, pos, rot) as GameObject;
		} else if (bulletType == BulletType.TankBullet) {
			bullet = Instantiate (tankBullet, pos, rot) as GameObject;
		} else if (bulletType == BulletType.MLRSRocket) {
			bullet = Instantiate (missilePrefab, pos, rot) as GameObject;
		}
		bullet.layer = layer;
		return bullet;
	}

	public void CreateBulletHitFX(BulletType bulletType, Vector3 pos, Quaternion rot) {
		// Bullet gets the gun hit effect, the other listed types share the small missile
		// explosion, and unlisted types spawn nothing.
		if (bulletType == BulletType.Bullet) {
			Instantiate (gunBulletHitFXPrefab, pos, rot);
		} else if (bulletType == BulletType.SmallMissile) {
			Instantiate (smallMissileExplosion, pos, rot);
		} else if (bulletType == BulletType.HomingMissile) {
			Instantiate (smallMissileExplosion, pos, rot);
		} else if (bulletType == BulletType.TankBullet) {
			Instantiate (smallMissileExplosion, pos, rot);
		} else if (bulletType == BulletType.MLRSRocket) {
			Instantiate (smallMissileExplosion, pos, rot);
		}
	}


	//WASTED EXPLOSIONS
	public GameObject CreateVehicleExplosion(ExplosionType type, Vector3 pos, Quaternion rot, Transform parent = null) {
		// Car, tank and heli types each map to their own prefab. When a parent is given, the
		// explosion is attached to it so it follows that transform while keeping its current world
		// position.
		GameObject explosion = null;
		if (type == ExplosionType.CarExplosion) {
			explosion = Instantiate (CarExplosion, pos, rot) as GameObject;
		} else if (type == ExplosionType.TankExplosion) {
			explosion = Instantiate (TankExplosion, pos, rot) as GameObject;
		} else if (type == ExplosionType.HeliExplosion) {
			explosion = Instantiate (HeliExplosion, pos, rot) as GameObject;
		}
		if (parent) {
			explosion.transform.SetParent (parent);
		}
		return explosion;
	}
		
}
