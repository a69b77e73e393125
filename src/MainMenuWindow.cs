/*
 * Menu window whose buttons load scenes: play loads Level1, while new game resets the stored
 * mission index to zero and loads that mission's scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuWindow : Window {

	public Text PlayBtnLabel;
	public RectTransform PlayContinueGameBtn;
	public RectTransform NewGameBtn;

	void Start () {
		
	}

	public void OnPlayBtnClick() {
		Application.LoadLevel("Level1");
	}

	public void OnStartNewGameBtnClick() {
		StorageController.CurrentMissionIndex = 0;
		StartCurrentMission();
	}

	void StartCurrentMission() {
		Application.LoadLevel("Mission" + StorageController.CurrentMissionIndex);
	}

}
