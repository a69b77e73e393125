/*
 * Projectile that moves along its forward axis each frame and is destroyed on its first hit with a
 * non-bullet collider, or after lifeTime seconds.
 */
using UnityEngine;

public class BaseBullet : MonoBehaviour {

	public BulletType type;
	public bool isPlayerBullet = false;
	public float speed = 30f;
	public float damagePerHit = 7f;
	public float lifeTime = 3f;

	protected virtual void Start () {
	}
	
	protected virtual void Update () {
		UpdatePos ();
	}

	protected virtual void UpdatePos() {
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	void OnTriggerEnter(Collider collider) {
		if (!collider.CompareTag ("Bullet")) {
			PoolManager.instance.CreateBulletHitFX (type, transform.position, Quaternion.identity);
			// Destroy takes effect after the current frame, so the damage below still runs; hits
			// on other bullets are ignored.
			Recycle ();
			if (collider.CompareTag ("Enemy")) {
				collider.GetComponent <Enemy>().Damage (damagePerHit, 0);
			} else if (collider.CompareTag ("Player")) {
				collider.GetComponent <PlayerDamageReciver> ().Damage (damagePerHit, 0);
			}
		}
	}

	void OnEnable() {
		Invoke ("Recycle", lifeTime);
	}

	void Recycle() {
		Destroy (gameObject);
	}
}
