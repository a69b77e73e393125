/*
 * Crash window whose two button handlers restart the current level or return to the menu.
 */
using UnityEngine;

public class HeliCrashedWindow : Window {

	public void OnPlayAgain() {
		GameController.PlayAgainCurrentLevel ();
	}

	public void OnGoToMenu() {
		GameController.GoToMenuScene ();
	}

}
