using UnityEngine;

/// <summary>
/// Runs a mission scene: spawns the player's heli, finds the enemies, shows the intro and opens the
/// crash and finish windows.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameController instance;

	public PlayerHeli heli;
	public GameObject[] AllEnemies;
	public Transform spawnPoint;
	public MissionIntroWindow missionIntroWindow;
	public HeliCrashedWindow heliCrashedWindow;
	public LevelFinishedWindow levelFinishedWindow;

	void Awake () {
		instance = this;
	}

	void Start () {
		GameObject heliObject = Instantiate (StorageController.instance.GetHeliPrefab (StorageController.PlayerSelectedHeli), spawnPoint.position, spawnPoint.rotation) as GameObject;
		heli = heliObject.GetComponent <PlayerHeli> ();
		AllEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		missionIntroWindow.Show ();
	}

	public void OnPlayerCrash () {
		CameraScript.instance.SetState (CameraState.Crashed);
		heliCrashedWindow.Show ();
	}

	public void OnPlayerFinish () {
		CameraScript.instance.SetState (CameraState.Finished);
		levelFinishedWindow.Show ();
	}

	public static void PlayAgainCurrentLevel () {
		Application.LoadLevel (Application.loadedLevelName);
	}

	public static void GoToMenuScene () {
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// LevelFinishedWindow.Show has already moved CurrentMissionIndex on.
	/// </summary>
	public void StartNextMission () {
		Application.LoadLevel ("Mission" + StorageController.CurrentMissionIndex);
	}
}
