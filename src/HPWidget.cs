/*
 * Shows heli health by sliding the bar image left in proportion to lost HP and colouring it red,
 * orange or green.
 */
using UnityEngine;
using UnityEngine.UI;


public class HPWidget : MonoBehaviour {


	public Image armorCountImage;



	public void UpdateView() {
		float maxHPSize = armorCountImage.rectTransform.sizeDelta.x;
		// Example: a width of 200 and hp at 30% of maxHP give posX -140, and a ratio below 0.5
		// gives orange.
		float posX = -maxHPSize * (1 - GameController.instance.heli.hp / GameController.instance.heli.maxHP);
		armorCountImage.rectTransform.anchoredPosition = new Vector2 (posX, armorCountImage.rectTransform.anchoredPosition.y);
		armorCountImage.color = GetColor (GameController.instance.heli.hp / GameController.instance.heli.maxHP);
	}

	Color GetColor(float hpK) {
		if (hpK < 0.2f)
			return Color.red;
		if (hpK < 0.5f)
			return new Color (1f, 0.5f, 0f);
		return new Color (0.1f, 0.85f, 0f);
	}
}
