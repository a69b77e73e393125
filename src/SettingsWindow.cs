/*
 * Settings window that pauses the game through timeScale while it is open, and saves control and
 * camera choices before asking their controllers to refresh.
 */
using UnityEngine;

public class SettingsWindow : Window {

	public override void Show ()
	{
		base.Show();
		Time.timeScale = 0;
	}

	public override void Close ()
	{
		base.Close ();
		Time.timeScale = 1;
	}

	#region events_call_methods
	public void SetMobileContolType (int i) {
		StorageController.MobileControlType = i;
		JoystickController.instance.RefreshControlType ();
	}

	public void SetCameraType (int i) {
		StorageController.CameraType = i;
		CameraScript.instance.RefreshCameraType ();
	}
	#endregion


}
