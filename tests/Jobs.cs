/*
 * Drives the game as a player would, through an engine stepped in fixed 1/60-second frames, with
 * one xUnit test per job. Play gives each test a fresh start and shared helpers: Wait turns
 * seconds into frames, Named, Find and All look objects up by name in Engine.objects, and
 * StartMission stores the mission index, loads that scene and steps one frame before returning the
 * heli. Parallel runs are switched off because every test shares the engine's and
 * StorageController's static state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a clean engine and cleared PlayerPrefs, with the start program's scenes.
public class Play {

	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test and choices
	/// saved by an earlier test never leak in.
	/// </summary>
	public Play () {
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Scenes.Register ();
	}

	/// <summary>
	/// Rounds to the nearest whole frame: 1/60 gives one step, 0.35 gives 21, 2.9 gives 174, and
	/// zero steps nothing.
	/// </summary>
	public static void Wait (float seconds) {
		for (int frames = (int)Math.Round (seconds * 60); frames > 0; frames--)
			Engine.Step (1 / 60f);
	}

	/// <summary>
	/// Inactive objects count too, so hidden panels such as MissionIntro can be found; First throws
	/// when no object has the name.
	/// </summary>
	public static GameObject Named (string name) => Engine.objects.First (g => g.name == name);

	public static T Find<T> (string name) => Named (name).GetComponent<T> ();

	/// <summary>
	/// Only objects active in the hierarchy count, so switched-off pooled copies are not seen as
	/// live bullets or effects.
	/// </summary>
	public static GameObject[] All (string name) => Engine.objects.Where (g => g.name == name && g.activeInHierarchy).ToArray ();

	/// <summary>
	/// The stepped frame lets the loaded scene run its first update before
	/// GameController.instance.heli is read.
	/// </summary>
	public static PlayerHeli StartMission (int index) {
		StorageController.CurrentMissionIndex = index;
		Application.LoadLevel ("Mission" + index);
		Wait (1 / 60f);
		return GameController.instance.heli;
	}
}

// One short test for each job the game offers, driven as the start program drives it.
public class Jobs : Play {

	[Fact]
	public void NewGameLoadsTheFirstMission () {
		// Starting from 2 shows that the button itself puts the index back to 0.
		StorageController.CurrentMissionIndex = 2;
		Application.LoadLevel ("Menu");
		Find<MainMenuWindow> ("MainMenu").OnStartNewGameBtnClick ();
		Assert.Equal (0, StorageController.CurrentMissionIndex);
		Assert.Equal ("Mission0", Application.loadedLevelName);
	}

	[Fact]
	public void PlayLoadsLevel1 () {
		Application.LoadLevel ("Menu");
		Find<MainMenuWindow> ("MainMenu").OnPlayBtnClick ();
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void MissionSpawnsTheHeliAndShowsTheIntro () {
		PlayerHeli heli = StartMission (1);
		// With PlayerPrefs cleared, Scout is expected as the selected heli.
		Assert.Equal ("Scout", StorageController.PlayerSelectedHeli);
		Assert.Equal ("Heli", heli.gameObject.name);
		Assert.Equal (new[] { "Tank", "MLRS", "Launcher" }, GameController.instance.AllEnemies.Select (e => e.name));
		Mission mission = StorageController.instance.Missions[1];
		Assert.Equal (mission.name, Find<Text> ("Name").text);
		Assert.Equal (mission.description, Find<Text> ("Description").text);
		Assert.Same (mission.generalIcon, Find<Image> ("Icon").sprite);
		Assert.False (Named ("MissionIntro").activeSelf);
		// The camera held still in that first frame, then flies on with the game UI shown.
		Assert.Equal (0, CameraScript.instance.transform.position.z);
		Wait (1 / 60f);
		Assert.True (CameraScript.instance.transform.position.z > 0);
		Assert.True (Named ("GameUI").activeSelf);
	}

	[Fact]
	public void StickSteersAndAccelerates () {
		PlayerHeli heli = StartMission (0);
		// In joystick mode the Horizontal and Vertical axes steer, and the settings test shows
		// device tilt is then ignored.
		StorageController.MobileControlType = (int)MobileControlType.Joystick;
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = 1;
		Wait (0.2f);
		Assert.InRange (heli.transform.position.x, 5, heli.border);
		// After 12 frames the heli is expected to bank: 330 degrees about z is a roll of -30, as
		// Euler angles read back in 0 to 360.
		Assert.Equal (330, heli.transform.localEulerAngles.z, 1);
		Assert.Equal (15, heli.transform.localEulerAngles.x, 1);
		Wait (3);
		// Three more seconds hold the heli at the border and maxDistToCam ahead of the moving
		// camera; reversing both axes reaches the other limits.
		Assert.Equal (heli.border, heli.transform.position.x);
		Assert.Equal (CameraScript.instance.transform.position.z + heli.maxDistToCam, heli.transform.position.z, 3);
		Input.axes["Horizontal"] = -1;
		Input.axes["Vertical"] = -1;
		Wait (3);
		Assert.Equal (-heli.border, heli.transform.position.x);
		Assert.Equal (CameraScript.instance.transform.position.z + heli.minDistToCam, heli.transform.position.z, 3);
	}

	[Fact]
	public void GunsFireAndSpendAmmo () {
		PlayerHeli heli = StartMission (0);
		PlayerInputController input = Find<PlayerInputController> ("Input");
		// Slot 0 is the gun: its first pair appears in the same frame at x -1 and 1, and eight
		// bullets are expected after 21 frames.
		input.Shoot (0);
		GameObject[] volley = All ("Bullet");
		Assert.Equal (new[] { -1f, 1f }, volley.Select (b => b.transform.position.x));
		Wait (0.35f);
		input.StopShoot ();
		Assert.Equal (8, All ("Bullet").Length);
		int left = heli.GetBulletsCount (BulletType.Bullet);
		input.Shoot (0);
		Wait (0.35f);
		input.StopShoot ();
		Assert.Equal (left - 4, heli.GetBulletsCount (BulletType.Bullet));
		// With one small missile left, the second press fires nothing, the button reads 0 and
		// turns off, and the homing count stays 10.
		heli.bulletsCount["SmallMissile"] = 1;
		input.Shoot (1);
		input.Shoot (1);
		Assert.Single (All ("Missile"));
		Assert.Equal ("0", Find<Text> ("MissileBtn").text);
		Assert.False (Find<Button> ("MissileBtn").interactable);
		Assert.Equal ("10", Find<Text> ("HomingBtn").text);
	}

	[Fact]
	public void HomingMissileTurnsOntoTheNearestEnemyAhead () {
		StartMission (0);
		Find<PlayerInputController> ("Input").Shoot ((int)BulletType.HomingMissile);
		HommingMissile missile = Find<HommingMissile> ("HomingMissile");
		// The target is fixed at launch; passing x = -0.5 within 30 frames shows the missile
		// turned.
		Assert.Same (Find<Transform> ("Tank"), missile.target);
		Wait (0.5f);
		Assert.True (missile.transform.position.x < -0.5f);
	}

	[Fact]
	public void BulletsHitMissAndVanish () {
		PlayerHeli heli = StartMission (0);
		Vector3 tank = Find<Transform> ("Tank").position;
		// A player bullet on the tank, a tank bullet on the heli, which leaves it at 90 hp, and a
		// player bullet 50 units above the tank that hits nothing and keeps flying.
		PoolManager.instance.CreateBullet (BulletType.Bullet, tank, Quaternion.identity);
		PoolManager.instance.CreateBullet (BulletType.TankBullet, heli.transform.position, Quaternion.identity);
		PoolManager.instance.CreateBullet (BulletType.Bullet, tank + new Vector3 (0, 50, 0), Quaternion.identity);
		Wait (1 / 60f);
		Assert.Equal (90, heli.hp);
		Assert.Single (All ("HitFX"));
		Assert.Single (All ("MissileExplosion"));
		Assert.Single (All ("Bullet"));
		Assert.Empty (All ("TankBullet"));
		Wait (0.5f);
		Assert.Empty (All ("HitFX"));
		Wait (2.6f);
		Assert.Empty (All ("Bullet"));
	}

	[Fact]
	public void EnemiesFireAtTheHeliAndExplodeAtZeroHP () {
		PlayerHeli heli = StartMission (0);
		// A fire distance of 1000 puts the heli in every enemy's range at once.
		foreach (GameObject e in GameController.instance.AllEnemies)
			e.GetComponent<Enemy> ().fireDistance = 1000;
		Wait (1 / 60f);
		Assert.Single (All ("TankBullet"));
		Assert.Same (heli.transform, Find<HommingMissile> ("HomingMissile").target);
		Wait (0.3f);
		Assert.Equal (3, All ("Missile").Length);
		Enemy tank = Find<Enemy> ("Tank");
		// 29 damage leaves the tank alive and one more kills it; damage after death adds no second
		// explosion.
		tank.Damage (29);
		Assert.True (tank.isAlive);
		tank.Damage (1);
		Assert.False (tank.isAlive);
		Assert.Same (tank.transform, Find<Transform> ("TankExplosion").parent);
		tank.Damage (5);
		Assert.Single (All ("TankExplosion"));
		Wait (3.5f);
		Assert.Empty (All ("TankBullet"));
	}

	[Fact]
	public void DamageSlidesTheBarAndCrashesTheHeli () {
		PlayerHeli heli = StartMission (0);
		PlayerDamageReciver reciver = heli.GetComponent<PlayerDamageReciver> ();
		// 60 damage is expected to put the bar at -120; with -140 expected at 30 hp in
		// HPWidgetRules, both fit two units per point below 100.
		reciver.Damage (60);
		Image bar = Find<Image> ("HPBar");
		Assert.Equal (-120, bar.rectTransform.anchoredPosition.x, 3);
		Assert.Equal (new Color (1f, 0.5f, 0f), bar.color);
		Assert.Same (heli.transform, Find<Transform> ("Fume").parent);
		// 50 more overshoots the remaining 40, yet hp is expected to stop at 0.
		reciver.Damage (50);
		Assert.Equal (0, heli.hp);
		Assert.Equal (Color.red, bar.color);
		Assert.Single (All ("HeliExplosion"));
		Assert.Equal (CameraState.Crashed, CameraScript.instance.state);
		Assert.True (Named ("Crashed").activeSelf);
	}

	[Fact]
	public void CrashedWindowReloadsOrGoesToMenu () {
		StartMission (1);
		GameController first = GameController.instance;
		Find<HeliCrashedWindow> ("Crashed").OnPlayAgain ();
		Assert.Equal ("Mission1", Application.loadedLevelName);
		// Compared with == so that UnityEngine.Object's equality, which counts a destroyed object
		// as null, shows the old controller went with the reload.
		Assert.True (first == null);
		Find<HeliCrashedWindow> ("Crashed").OnGoToMenu ();
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void FinishShowsTheWindowAndMovesProgressOn () {
		PlayerHeli heli = StartMission (0);
		heli.transform.position = Find<Transform> ("Finish").position;
		heli.SetAccel (1);
		// After one second at full acceleration the heli is expected to stand at z = 200 and the
		// next mission index to be stored.
		Wait (1);
		Assert.Equal (200, heli.transform.position.z);
		Assert.Equal (CameraState.Finished, CameraScript.instance.state);
		Assert.True (Named ("MissionFinishedPanel").activeInHierarchy);
		Assert.Equal (1, StorageController.CurrentMissionIndex);
		Find<LevelFinishedWindow> ("LevelFinished").OnContinue ();
		Assert.Equal ("Mission1", Application.loadedLevelName);
		Find<LevelFinishedWindow> ("LevelFinished").GoToMenu ();
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsPauseAndSaveTheirChoices () {
		PlayerHeli heli = StartMission (0);
		SettingsWindow settings = Find<SettingsWindow> ("Settings");
		settings.SetMobileContolType ((int)MobileControlType.Joystick);
		settings.SetCameraType ((int)CameraType.TopView);
		Assert.True (Named ("Stick").activeSelf);
		Assert.Equal (40, CameraScript.instance.transform.position.y);
		Assert.Equal (90, CameraScript.instance.transform.localEulerAngles.x, 1);
		// A device tilt is expected to move nothing while joystick control is set.
		Input.acceleration = new Vector3 (1, 0, 0);
		Wait (0.1f);
		Assert.Equal (0, heli.transform.position.x);
		Input.axes["Horizontal"] = 1;
		// While the window is open, 300 frames with the stick held move neither heli, camera nor
		// bullet; Assert.True (bullet) uses UnityEngine.Object's bool conversion to show the
		// bullet still exists.
		settings.Show ();
		Vector3 camera = CameraScript.instance.transform.position;
		GameObject bullet = PoolManager.instance.CreateBullet (BulletType.Bullet, Vector3.zero, Quaternion.identity);
		Wait (5);
		Assert.Equal (0, heli.transform.position.x);
		Assert.Equal (camera, CameraScript.instance.transform.position);
		Assert.Equal (Vector3.zero, bullet.transform.position);
		Assert.True (bullet);
		settings.Close ();
		Wait (0.1f);
		Assert.True (heli.transform.position.x > 0);
		// Engine.Reset leaves PlayerPrefs alone, so these values are the ones saved to storage.
		Engine.Reset ();
		Assert.Equal ((int)MobileControlType.Joystick, StorageController.MobileControlType);
		Assert.Equal ((int)CameraType.TopView, StorageController.CameraType);
		Assert.Equal (0, StorageController.CurrentMissionIndex);
		Assert.Equal ("Scout", StorageController.PlayerSelectedHeli);
	}

	[Fact]
	public void RotorSpins () {
		StartMission (0);
		// One frame first sets the rotor turning; 15 frames later it is expected 180 degrees on,
		// 720 degrees a second.
		Wait (1 / 60f);
		Transform rotor = Find<Transform> ("Rotor");
		float before = rotor.localEulerAngles.y;
		Wait (0.25f);
		Assert.Equal (before + 180, rotor.localEulerAngles.y, 1);
	}
}
