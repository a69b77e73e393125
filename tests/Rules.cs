/*
 * Checks the finer rules behind the jobs, one class per game class, each deriving from Play so it
 * gets the same fresh engine, cleared PlayerPrefs and helpers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on, grouped by the class they belong to.
public class GunRules : Play {

	[Fact]
	public void MissileQueueTakesThePivotsInTurnFromOne () {
		StartMission (0);
		PlayerInputController input = Find<PlayerInputController> ("Input");
		// Three small missiles are expected to alternate between pivots, starting at x = 1.5.
		for (int i = 0; i < 3; i++)
			input.Shoot ((int)BulletType.SmallMissile);
		Assert.Equal (new[] { 1.5f, -1.5f, 1.5f }, All ("Missile").Select (m => m.transform.position.x));
	}

	[Fact]
	public void LoopingGunStopsWithinOneQueuePause () {
		PlayerHeli heli = StartMission (0);
		// After stopping mid-burst, 30 more frames are expected to spend no bullets.
		heli.Shoot (BulletType.Bullet);
		Wait (0.25f);
		heli.StopShoot ();
		int left = heli.GetBulletsCount (BulletType.Bullet);
		Wait (0.5f);
		Assert.Equal (left, heli.GetBulletsCount (BulletType.Bullet));
	}

	[Fact]
	public void MLRSFiresOneRocketPerPivotPushPauseApart () {
		StartMission (0);
		MLRSGun gun = Find<MLRSGun> ("MLRSGun");
		// The first rocket leaves at once, the second after 9 frames but not 6, the third within
		// 39.
		gun.StartShoot ();
		Assert.Single (All ("Missile"));
		Wait (0.1f);
		Assert.Single (All ("Missile"));
		Wait (0.05f);
		Assert.Equal (2, All ("Missile").Length);
		Wait (0.5f);
		Assert.Equal (3, All ("Missile").Length);
	}
}

public class PlayerHeliRules : Play {

	[Fact]
	public void SmokesOnceAtHalfAndExplodesOnce () {
		PlayerHeli heli = StartMission (0);
		// Smoke is expected once for 50 then 40, and repeated zero hp or later damage adds no
		// explosion and leaves hp at 0.
		heli.UpdateHP (50);
		heli.UpdateHP (40);
		Assert.Single (All ("Fume"));
		heli.UpdateHP (0);
		heli.UpdateHP (0);
		heli.GetComponent<PlayerDamageReciver> ().Damage (10);
		Assert.Single (All ("HeliExplosion"));
		Assert.Equal (0, heli.hp);
	}

	[Fact]
	public void HomingTargetIsTheNearestLiveEnemyAheadOrNone () {
		PlayerHeli heli = StartMission (0);
		// With the tank dead, MLRS becomes the target; with the camera moved to z = 170, no enemy
		// is ahead and the target is null.
		Find<Enemy> ("Tank").Damage (100);
		heli.Shoot (BulletType.HomingMissile);
		Assert.Same (Find<Transform> ("MLRS"), heli.gunsController.target);
		CameraScript.instance.transform.position = new Vector3 (0, 20, 170);
		Wait (1 / 60f);
		heli.Shoot (BulletType.HomingMissile);
		Assert.Null (heli.gunsController.target);
	}
}

public class HPWidgetRules : Play {

	[Fact]
	public void BarSlidesByTheMissingShareAndChangesColourAtItsBounds () {
		PlayerHeli heli = StartMission (0);
		Image bar = Find<Image> ("HPBar");
		// 30 hp puts the bar at -140; green holds at 50, orange from 49 down to 20, red from 19.
		heli.UpdateHP (30);
		Assert.Equal (-140, bar.rectTransform.anchoredPosition.x, 3);
		var orange = new Color (1f, 0.5f, 0f);
		foreach (var (hp, colour) in new[] { (50f, new Color (0.1f, 0.85f, 0f)), (49f, orange), (20f, orange), (19f, Color.red) }) {
			heli.UpdateHP (hp);
			Assert.Equal (colour, bar.color);
		}
	}
}

public class LevelFinishedWindowRules : Play {

	[Fact]
	public void OnTheLastMissionTheMenuLoadsAfterThreeSeconds () {
		PlayerHeli heli = StartMission (2);
		heli.transform.position = Find<Transform> ("Finish").position;
		Wait (1 / 60f);
		Assert.True (Named ("GameFinishedPanel").activeSelf);
		Assert.False (Named ("MissionFinishedPanel").activeSelf);
		Assert.Equal (2, StorageController.CurrentMissionIndex);
		// The menu is expected between 2.9 and 3.1 seconds after the finish, with the index left
		// at 2.
		Wait (2.9f);
		Assert.Equal ("Mission2", Application.loadedLevelName);
		Wait (0.2f);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}
}

public class StorageControllerRules : Play {

	[Fact]
	public void ASecondCopyDestroysItselfAndTheFirstKeepsItsMissions () {
		// The Storage object from the menu is expected to survive the mission load with the same
		// Missions array, leaving a single active Storage.
		Application.LoadLevel ("Menu");
		Wait (1 / 60f);
		StorageController first = StorageController.instance;
		Mission[] missions = first.Missions;
		Application.LoadLevel ("Mission0");
		Wait (1 / 60f);
		Assert.Same (first, StorageController.instance);
		Assert.Same (missions, first.Missions);
		Assert.Single (All ("Storage"));
	}
}
