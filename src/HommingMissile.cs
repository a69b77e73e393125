/*
 * Missile that turns gradually toward its target until it is within 2 units along z, then keeps
 * that heading; with no target it flies straight.
 */
using UnityEngine;

public class HommingMissile : BaseBullet {

	public Transform target;
	bool becameLine = false;

	protected override void UpdatePos()
	{
		if (target && !becameLine) {
			if (Mathf.Abs (target.transform.position.z - transform.position.z) < 2) {
				becameLine = true;
			}
			transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * 3f);
		}
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	public void SetTarget (Transform tr) {
		target = tr;
	}
}
