/*
 * Subtracts damage from the player helicopter's hp, floored at zero, and applies it through
 * UpdateHP.
 */
using UnityEngine;

public class PlayerDamageReciver : MonoBehaviour, IDamageReciver {

	void Start () {
	
	}

	public void Damage (float val, int fromWhom = 0) {
		float newValue = GameController.instance.heli.hp - val;
		if(newValue < 0) {
			newValue = 0;
		}
		GameController.instance.heli.UpdateHP(newValue);
	}

	public void Heal (float val) {

	}

}
