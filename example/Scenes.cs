// The scenes that Unity would load from scene files, built in code with the game's own classes,
// their fields set as a scene file sets them. Art and sound are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	static GameObject heli, bullet, missile, homingMissile, tankBullet, hitFX, missileExplosion, fume, carExplosion, tankExplosion, heliExplosion;

	public static void Register () {
		Engine.scenes["Menu"] = () => {
			Storage ();
			Add<MainMenuWindow> ("MainMenu");
		};
		foreach (string name in new[] { "Mission0", "Mission1", "Mission2", "Level1" })
			Engine.scenes[name] = Gameplay;
		if (heli != null)
			return;
		bullet = Bullet<BaseBullet> ("Bullet", BulletType.Bullet, 7);
		missile = Bullet<BaseBullet> ("Missile", BulletType.SmallMissile, 20);
		homingMissile = Bullet<HommingMissile> ("HomingMissile", BulletType.HomingMissile, 25);
		tankBullet = Bullet<BaseBullet> ("TankBullet", BulletType.TankBullet, 10);
		hitFX = Effect ("HitFX", 0.3f);
		missileExplosion = Effect ("MissileExplosion", 0.5f);
		fume = Effect ("Fume", 0);
		carExplosion = Effect ("CarExplosion", 2);
		tankExplosion = Effect ("TankExplosion", 2);
		heliExplosion = Effect ("HeliExplosion", 2);
		PlayerHeli h = Add<PlayerHeli> ("Heli");
		h.gameObject.tag = "Player";
		h.gameObject.layer = 8;
		h.maxHP = 100;
		h.minDistToCam = 10;
		h.maxDistToCam = 30;
		h.gameObject.AddComponent<PlayerDamageReciver> ();
		Box (h.gameObject, 4, 2, 6);
		h.gameObject.AddComponent<Rigidbody> ();
		h.gunsController = h.gameObject.AddComponent<HeliGunsController> ();
		h.gunsController.guns = new[] {
			Gun<Gun> ("MachineGun", h.transform, BulletType.Bullet, BulletPushType.Doubled, true, true, -1, 1),
			Gun<Gun> ("Missiles", h.transform, BulletType.SmallMissile, BulletPushType.MissileQueue, false, true, -1.5f, 1.5f),
			Gun<Gun> ("Homing", h.transform, BulletType.HomingMissile, BulletPushType.Single, false, true, 0) };
		h.gunsController.guns[0].queuePause = 0.1f;
		Add<RotateObject> ("Rotor", h.transform, 0, 1, 0).rotSpeed = new Vector3 (0, 720, 0);
		heli = Engine.Prefab (h.gameObject);
	}

	static void Storage () {
		StorageController storage = Add<StorageController> ("Storage");
		string[] names = { "Road Block", "Rocket Valley", "Last Stand" };
		string[] descriptions = { "Clear the road of armour.", "Break through the rocket batteries.", "Reach the enemy base." };
		storage.Missions = Enumerable.Range (0, 3).Select (i => new Mission { name = names[i], description = descriptions[i], generalIcon = new Sprite { name = "Icon" + i } }).ToArray ();
		storage.Helicopters = new[] { new HeliItem { id = "Scout", Prefab = heli } };
	}

	static void Gameplay () {
		Storage ();
		GameController game = Add<GameController> ("GameController");
		game.spawnPoint = Obj ("SpawnPoint", game.transform, 0, 1, 15).transform;
		CameraScript cam = Add<CameraScript> ("Camera");
		cam.heights = new float[] { 20, 40 };
		cam.angles = new float[] { 30, 90 };
		GameWindow ui = Add<GameWindow> ("GameWindow");
		ui.gameUI = Obj ("GameUI", ui.transform);
		Image bar = Add<Image> ("HPBar", ui.gameUI.transform);
		bar.gameObject.AddComponent<RectTransform> ().sizeDelta = new Vector2 (200, 20);
		ui.hpWidget = bar.gameObject.AddComponent<HPWidget> ();
		ui.hpWidget.armorCountImage = bar;
		ActionButtonsController buttons = Add<ActionButtonsController> ("ActionButtons");
		buttons.SimpleGun = FireButton ("GunBtn", ui.gameUI.transform);
		buttons.MissileLauncher = FireButton ("MissileBtn", ui.gameUI.transform);
		buttons.HomingMissileLauncher = FireButton ("HomingBtn", ui.gameUI.transform);
		Add<PlayerInputController> ("Input");
		JoystickController joystick = Add<JoystickController> ("Joystick");
		joystick.joystick = Obj ("Stick", joystick.transform);
		PoolManager pool = Add<PoolManager> ("Pool");
		pool.bulletPrefab = bullet;
		pool.missilePrefab = missile;
		pool.hommingMissilePrefab = homingMissile;
		pool.tankBullet = tankBullet;
		pool.gunBulletHitFXPrefab = hitFX;
		pool.smallMissileExplosion = missileExplosion;
		pool.VehicleCrashFume = fume;
		pool.CarExplosion = carExplosion;
		pool.TankExplosion = tankExplosion;
		pool.HeliExplosion = heliExplosion;
		MissionIntroWindow intro = Window<MissionIntroWindow> ("MissionIntro");
		intro.generalImage = Add<Image> ("Icon", intro.transform);
		intro.missionName = Add<Text> ("Name", intro.transform);
		intro.missionDescriptionText = Add<Text> ("Description", intro.transform);
		game.missionIntroWindow = intro;
		Window<SettingsWindow> ("Settings");
		game.heliCrashedWindow = Window<HeliCrashedWindow> ("Crashed");
		LevelFinishedWindow finished = Window<LevelFinishedWindow> ("LevelFinished");
		finished.MissionFinishedPanel = Add<Text> ("MissionFinishedPanel", finished.transform).gameObject;
		finished.MissionFinishedPanel.GetComponent<Text> ().text = "Mission complete";
		finished.GameFinishedPanel = Add<Text> ("GameFinishedPanel", finished.transform).gameObject;
		finished.GameFinishedPanel.GetComponent<Text> ().text = "Game complete";
		game.levelFinishedWindow = finished;
		Enemy<Gun> ("Tank", -5, 70, ExplosionType.TankExplosion, 30, BulletType.TankBullet, true, 0).queuePause = 1;
		Enemy<MLRSGun> ("MLRS", 5, 110, ExplosionType.CarExplosion, 40, BulletType.MLRSRocket, false, -1, 0, 1);
		Enemy<Gun> ("Launcher", 0, 150, ExplosionType.CarExplosion, 20, BulletType.HomingMissile, false, 0);
		GameObject finish = Obj ("Finish", null, 0, 0, 200);
		finish.tag = "Finish";
		Box (finish, 60, 20, 2);
	}

	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject (name);
		g.transform.SetParent (parent);
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	static T Add<T> (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new () => Obj (name, parent, x, y, z).AddComponent<T> ();

	static void Box (GameObject g, float x, float y, float z) {
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = true;
	}

	static T Window<T> (string name) where T : Window, new () {
		T window = Add<T> (name);
		window.gameObject.SetActive (false);
		return window;
	}

	static ActionBtn FireButton (string name, Transform parent) {
		GameObject g = Obj (name, parent);
		return new ActionBtn { button = g.AddComponent<Button> (), countText = g.AddComponent<Text> () };
	}

	// Pivots sit 4 ahead of the gun, outside its owner's collider.
	static T Gun<T> (string name, Transform owner, BulletType type, BulletPushType push, bool loop, bool mine, params float[] pivotXs) where T : Gun, new () {
		T gun = Add<T> (name, owner);
		gun.bulletType = type;
		gun.bulletPushType = push;
		gun.isLoop = gun.isAudioLoop = loop;
		gun.isMine = mine;
		gun.audioSource = gun.gameObject.AddComponent<AudioSource> ();
		gun.audioSource.clip = new AudioClip ();
		gun.bulletPivots = pivotXs.Select (x => Obj ("Pivot", gun.transform, x, 0, 4).transform).ToArray ();
		return gun;
	}

	static T Enemy<T> (string name, float x, float z, ExplosionType explosion, float hp, BulletType type, bool loop, params float[] pivotXs) where T : Gun, new () {
		Enemy enemy = Add<Enemy> (name, null, x, 0, z);
		enemy.gameObject.tag = "Enemy";
		enemy.maxHP = hp;
		enemy.explosionType = explosion;
		Box (enemy.gameObject, 4, 4, 4);
		T gun = Gun<T> (name + "Gun", enemy.transform, type, BulletPushType.Single, loop, false, pivotXs);
		gun.transform.localPosition = new Vector3 (0, 1, 0);
		enemy.gun = gun;
		return gun;
	}

	static GameObject Bullet<T> (string name, BulletType type, float damage) where T : BaseBullet, new () {
		T b = Add<T> (name);
		b.type = type;
		b.damagePerHit = damage;
		b.gameObject.tag = "Bullet";
		Box (b.gameObject, 0.5f, 0.5f, 0.5f);
		return Engine.Prefab (b.gameObject);
	}

	static GameObject Effect (string name, float delay) {
		GameObject g = Obj (name);
		if (delay > 0)
			g.AddComponent<RecycleAfterDelay> ().delayTime = delay;
		return Engine.Prefab (g);
	}
}
