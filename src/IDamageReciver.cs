using UnityEngine;

//Интерфейс для урона
public interface IDamageReciver {
	/// <summary>
	/// Defaults bind at the call site, so callers through this interface get fromWhom 0.
	/// </summary>
	void Damage (float val, int fromWhom = 0); //val - величина урона, fromWhom - id игрока от кого пришел урон
	void Heal (float val);
}
