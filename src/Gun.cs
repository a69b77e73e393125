/*
 * Spawns pooled bullets from pivot transforms, either one volley per StartShoot or repeatedly
 * every queuePause seconds when isLoop is set. StartShoot raises isShooting and starts the Shoot
 * coroutine; StopShoot clears the flag and stops it. The loop also ends once the player's
 * helicopter has no ammo of this type. PushBullet picks pivots by bulletPushType, charges ammo for
 * the player's gun, plays the shot sound and aims homing missiles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Gun : MonoBehaviour {

	public BulletType bulletType;
	public Transform[] bulletPivots;
	public bool isLoop;
	public bool isAudioLoop;
	public AudioSource audioSource;
	public BulletPushType bulletPushType;
	public Transform target;
	/// <summary>
	/// When true, ammo comes from the player's helicopter and homing missiles chase target;
	/// otherwise they chase the helicopter.
	/// </summary>
	public bool isMine;
	protected bool isShooting;
	public float queuePause = 0.2f;
	GameObject bullet;
	List <GameObject> bullets = new List <GameObject>();
	int bulletCounter;


	void Start () {
		audioSource.loop = isAudioLoop;
	}


	public virtual void StartShoot (int bulletLayer = 0) {
		isShooting = true;
		// Started by name so StopShoot can stop it by the same string, including subclass
		// overrides.
		StartCoroutine ("Shoot", bulletLayer);
		if (isAudioLoop)
			audioSource.Play ();
	}
		
	public void StopShoot () {
		isShooting = false;
		StopCoroutine ("Shoot");
		if (isAudioLoop)
			audioSource.Stop ();
	}

	protected virtual IEnumerator Shoot (int bulletLayer) {
		if (isLoop) {
			while (true) {
				// Checked before each volley; StopShoot also stops this coroutine by name.
				if (!isShooting)
					yield break;
				if (isMine && GameController.instance.heli.GetBulletsCount (bulletType) <= 0)
					yield break;
				PushBullet (bulletLayer);
				yield return new WaitForSeconds (queuePause);
			}
		} else {
			PushBullet (bulletLayer);
		}
	}
		
	protected virtual void PushBullet (int bulletLayer) {
		if (isMine && GameController.instance.heli.GetBulletsCount (bulletType) <= 0)
			return;
		// Holds only this volley's bullets, which get homing targets below.
		bullets.Clear ();

		if (bulletPushType == BulletPushType.Single) {
			bullet = PoolManager.instance.CreateBullet (bulletType, bulletPivots [0].position, bulletPivots [0].rotation, bulletLayer);
			bullets.Add (bullet);
		}

		if (bulletPushType == BulletPushType.Doubled) {
			bullet = PoolManager.instance.CreateBullet (bulletType, bulletPivots [0].position, bulletPivots [0].rotation, bulletLayer);
			bullets.Add (bullet);

			bullet = PoolManager.instance.CreateBullet (bulletType, bulletPivots [1].position, bulletPivots [1].rotation, bulletLayer);
			bullets.Add (bullet);
		}

		if (bulletPushType == BulletPushType.Tripled) {
			bullet = PoolManager.instance.CreateBullet (bulletType, bulletPivots [0].position, bulletPivots [0].rotation, bulletLayer);
			bullets.Add (bullet);
			bullet = PoolManager.instance.CreateBullet (bulletType, bulletPivots [1].position, bulletPivots [1].rotation, bulletLayer);
			bullets.Add (bullet);
			bullet = PoolManager.instance.CreateBullet (bulletType, bulletPivots [2].position, bulletPivots [2].rotation, bulletLayer);
			bullets.Add (bullet);
		}

		if (bulletPushType == BulletPushType.MissileQueue) {
			// Incremented before use: with two pivots the first shot uses pivot 1, then 0, then 1
			// again.
			bulletCounter++;		
			bullet = PoolManager.instance.CreateBullet (bulletType, bulletPivots [bulletCounter % bulletPivots.Length].position, bulletPivots [bulletCounter % bulletPivots.Length].rotation, bulletLayer);
			bullets.Add (bullet);
		}

		// Charged once per volley, even when Tripled spawns three bullets.
		if (isMine)
			GameController.instance.heli.DecreaseBulletsCount (bulletType);
		if (!isAudioLoop)
			audioSource.PlayOneShot (audioSource.clip);
		if (bullet && bulletType == BulletType.HomingMissile) {
			for (int i = 0; i < bullets.Count; i++) {
				bullets [i].GetComponent <HommingMissile> ().SetTarget (isMine ? target : GameController.instance.heli.transform);
			}
		}
	
	}
}
