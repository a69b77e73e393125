/*
 * Base vehicle whose hp is set to maxHP when Start runs.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour {

	public float maxHP = 0;
	protected float hp;
	void Start () {
		hp = maxHP;
	}

	void Update () {
	}
}
