/*
 * Destroys its own game object once delayTime seconds have passed after Start.
 */
using UnityEngine;
using System.Collections;

public class RecycleAfterDelay : MonoBehaviour {

	public float delayTime = 0;

	IEnumerator Start () {
		yield return new WaitForSeconds (delayTime);
		Destroy (gameObject);
	}

}
