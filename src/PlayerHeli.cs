/*
 * Drives the player helicopter on top of HeliMotor: each frame forward motion comes from accel, z
 * stays in a band ahead of the camera and x is clamped to ±border. Homing shots aim at the nearest
 * live enemy ahead, ammo is counted per BulletType name, and UpdateHP adds smoke at half health
 * and explodes the craft at zero. A Finish trigger halts the per-frame motion.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerHeli : HeliMotor {

	public HeliGunsController gunsController;
	public Vector2 moveNormalDir;
	public float hp = 100;
	public float maxHP;
	int bulletLayer = 9;
	public float accelSpeedK = 12;
	public Dictionary<string, int> bulletsCount = new Dictionary<string, int>() { 
		{"Bullet", 100000}, 
		{"SmallMissile", 
			20}, 
		{"HomingMissile", 10} };
	public float minDistToCam;
	public float maxDistToCam;
	GameObject fume;
	public float border = 12.5f;
	bool isAutoMoveToHelipad;

	void Start () {
		hp = maxHP;
		// The guns controller receives the field's initial value; only afterwards is the field
		// replaced by this object's layer.
		gunsController.bulletLayer = bulletLayer;
		bulletLayer = gameObject.layer;
	}

	public override void Update () {
		base.Update ();
		MoveConstPart();
	}


	void MoveConstPart() {
		// After death or a Finish trigger, forward motion and clamping stop, though HeliMotor's
		// tilt and sideways slide still run.
		if(!isAlive || isAutoMoveToHelipad) {
			return;
		}
		transform.position += accel * accelSpeedK * Time.deltaTime * Vector3.forward;
		// Holds z in [camera z + minDistToCam, camera z + maxDistToCam]; camera at 10, min 5, max
		// 20 keeps z between 15 and 30.
		if(transform.position.z < CameraScript.instance.transform.position.z + minDistToCam) {
			transform.position = new Vector3 (transform.position.x, transform.position.y, CameraScript.instance.transform.position.z + minDistToCam);
		}
		if(transform.position.z > CameraScript.instance.transform.position.z + maxDistToCam) {
			transform.position = new Vector3 (transform.position.x, transform.position.y, CameraScript.instance.transform.position.z + maxDistToCam);
		}
		LimitHorizMovement();
	}

	public void Shoot(BulletType type) {
		if(type == BulletType.HomingMissile) {
			gunsController.target = GetTargetForHomingMissile();
		}
		gunsController.StartShoot(type);
	}

	public void StopShoot() {
		gunsController.StopShoot();
	}
		
	Transform GetTargetForHomingMissile() {
		// -1 means no candidate yet; only live enemies over 5 units ahead in z count, compared by
		// squared distance.
		float minDist = -1;
		int minIndex = -1;
		int i;
		for(i = 0; i < GameController.instance.AllEnemies.Length; i++) {
			if(GameController.instance.AllEnemies[i]) {
				if(GameController.instance.AllEnemies[i].transform.position.z > transform.position.z + 5) {
					float dist = (GameController.instance.AllEnemies[i].transform.position - transform.position).sqrMagnitude;
					if(minDist == -1 && GameController.instance.AllEnemies[i].GetComponent<Enemy>().isAlive) {
						minDist = dist;
						minIndex = i;
					}
					if(dist < minDist && GameController.instance.AllEnemies[i].GetComponent<Enemy>().isAlive) {
						minDist = dist;
						minIndex = i;
					}
				}
			}
		}
		if(minIndex != -1) {
			return GameController.instance.AllEnemies[minIndex].transform;
		} else {
			return null;
		}
	}

	public void UpdateHP(float newVal) {
		if(hp <= 0) {
			return;
		}
		hp = newVal;
		// maxHP * 0 is zero, so this explodes at hp <= 0; the smoke is created once, when hp first
		// reaches half of maxHP.
		if(hp <= maxHP * 0) {
			Explode();
		} else if(hp <= maxHP * 0.5f && fume == null) {
			fume = Instantiate(PoolManager.instance.VehicleCrashFume, transform.position, Quaternion.identity) as GameObject;
			fume.transform.SetParent(transform);
		}
		GameWindow.instance.UpdateHeliHP();
	}

	void Explode() {
		GameObject ex = PoolManager.instance.CreateVehicleExplosion(ExplosionType.HeliExplosion, transform.position, Quaternion.identity, transform);
		ex.transform.SetParent(transform);
		Rigidbody rb = GetComponent<Rigidbody>();
		rb.useGravity = true;
		rb.AddTorque(new Vector3(0, 399, 0), ForceMode.Impulse);
		GetComponent<BoxCollider> ().isTrigger = false;
		GameController.instance.OnPlayerCrash();
	}

	public bool isAlive {
		get { return hp > 0; }
	}

	void OnTriggerEnter(Collider collider) {
		if(collider.CompareTag("Finish") && isAlive) {
			MoveToHelipad();
			GameController.instance.OnPlayerFinish();
		}
	}

	void LimitHorizMovement() {
		float newX = transform.position.x;
		// Clamps only while steering outward; steer < 0 moves toward +x, so past +border x snaps
		// back.
		if(transform.position.x > border && steer < 0) {
			newX = border;
		}
		if(transform.position.x < -border && steer > 0) {
			newX = -border;
		}
		transform.position = new Vector3(newX, transform.position.y, transform.position.z);
	}

	void MoveToHelipad() {
		if(!isAutoMoveToHelipad) {
			isAutoMoveToHelipad = true;
		}
	}

	public int GetBulletsCount(BulletType type) {
		// Throws KeyNotFoundException for a BulletType name with no entry.
		return bulletsCount[type.ToString()];
	}

	public void DecreaseBulletsCount(BulletType type) {
		bulletsCount[type.ToString()]--;
		ActionButtonsController.instance.UpdateBtnState(type);
	}

	void OnFoundAmmo(BulletType type, int count) {
		bulletsCount[type.ToString()] += count;
		ActionButtonsController.instance.UpdateBtnState(type);
	}

}
