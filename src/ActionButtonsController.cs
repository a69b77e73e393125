/*
 * Singleton that keeps the weapon action buttons in step with the heli's ammo counts, showing each
 * count and disabling a button when its count is zero.
 */
using UnityEngine;
using System.Collections;

public class ActionButtonsController : MonoBehaviour {

	public static ActionButtonsController instance;

	public ActionBtn SimpleGun;
	public ActionBtn MissileLauncher;
	public ActionBtn HomingMissileLauncher;
	public ActionBtn AlliasSupport;
	public ActionBtn NuclearBomb;

	void Awake () {
		instance = this;
	}

	IEnumerator Start () {
		// Waits one frame at a time until the game controller has a heli, because the counts are
		// read from it.
		while (GameController.instance.heli == null)
			yield return null;
		UpdateBtnState (BulletType.SmallMissile);
		UpdateBtnState (BulletType.HomingMissile);
	}



	public void UpdateBtnState(BulletType bulletType) {
		
		// Plain bullets need no update, and types with no branch here leave the buttons unchanged.
		if (bulletType == BulletType.Bullet) {
			
		} else if (bulletType == BulletType.SmallMissile) {
			
			int count = GameController.instance.heli.GetBulletsCount(bulletType);
			MissileLauncher.countText.text = count.ToString ();
			MissileLauncher.button.interactable = (count > 0);
		} else if (bulletType == BulletType.HomingMissile) {

			int count = GameController.instance.heli.GetBulletsCount(bulletType);
			HomingMissileLauncher.countText.text = count.ToString ();
			HomingMissileLauncher.button.interactable = (count > 0);
		}
	}
}
