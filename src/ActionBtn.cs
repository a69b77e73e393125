/*
 * Pairs a UI button with the text showing its count.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct ActionBtn {
	public Button button;
	public Text countText;
}
