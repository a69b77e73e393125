/*
 * End-of-mission window that shows the game-finished panel and returns to the menu after 3 seconds
 * on the last mission, and shows the mission panel otherwise.
 */
using UnityEngine;

public class LevelFinishedWindow : Window {

	public GameObject MissionFinishedPanel;
	public GameObject GameFinishedPanel;

	public override void Show ()
	{
		base.Show ();
		if (StorageController.CurrentMissionIndex == StorageController.instance.Missions.Length - 1) {
			MissionFinishedPanel.SetActive (false);
			GameFinishedPanel.SetActive (true);
			Invoke ("GoToMenu", 3);
		} else {
			MissionFinishedPanel.SetActive (true);
			GameFinishedPanel.SetActive (false);
		}
		// With 5 missions, index 4 becomes 5 and is clamped back to 4, while index 2 becomes 3.
		StorageController.CurrentMissionIndex++;
		if (StorageController.CurrentMissionIndex > StorageController.instance.Missions.Length - 1)
			StorageController.CurrentMissionIndex = StorageController.instance.Missions.Length - 1;
	}

	public void GoToMenu() {
		GameController.GoToMenuScene ();
	}

	public void OnContinue () {
		GameController.instance.StartNextMission ();
	}
}
