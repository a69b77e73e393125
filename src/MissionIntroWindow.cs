/*
 * Fills the intro window from the current mission, freezes the camera and hides the game UI while
 * it is open, and Close restores both.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionIntroWindow : Window {

	public Image generalImage;
	public Text missionName;
	public Text missionDescriptionText;

	public override void Show ()
	{
		base.Show ();
		Mission mission = StorageController.instance.GetMission(StorageController.CurrentMissionIndex);
		generalImage.sprite = mission.generalIcon;
		missionName.text = mission.name;
		missionDescriptionText.text = mission.description;
		CameraScript.instance.SetState (CameraState.Stopped);
		GameWindow.instance.ShowGameUI (false);
		// A zero delay still defers Close to a later frame instead of closing inside Show.
		Invoke ("Close", 0f);
	}

	public override void Close ()
	{
		base.Close ();
		CameraScript.instance.SetState (CameraState.Normal);
		GameWindow.instance.ShowGameUI (true);
	}


}
