/*
 * Launches one rocket per pivot in order, missilePushPause seconds apart, ending early once
 * StopShoot clears isShooting; unlike Gun, no ammo is checked or charged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MLRSGun : Gun {

	public float missilePushPause = 0.129f;

	protected override IEnumerator Shoot (int bulletLayer) {
		for (int i = 0; i < bulletPivots.Length; i++) {
			if (!isShooting)
				yield break;
			PoolManager.instance.CreateBullet (bulletType, bulletPivots[i].position, bulletPivots[i].rotation, bulletLayer);
			if (!isAudioLoop)
				audioSource.PlayOneShot (audioSource.clip);
			yield return new WaitForSeconds (missilePushPause);
		}
	}
}
