using UnityEngine;

/// <summary>
/// The in-game UI: fire buttons and the HP bar.
/// </summary>
public class GameWindow : MonoBehaviour {

	public static GameWindow instance;

	public GameObject gameUI;
	public HPWidget hpWidget;

	void Awake () {
		instance = this;
	}

	public void ShowGameUI (bool show) {
		gameUI.SetActive (show);
	}

	public void UpdateHeliHP () {
		hpWidget.UpdateView ();
	}
}
