/*
 * Base window that shows or hides by toggling its game object; subclasses extend Show and Close.
 */
using UnityEngine;

public class Window : MonoBehaviour {

	void Start () {
	}

	public virtual void Show () {
		gameObject.SetActive (true);
	}

	public virtual void Show (float delay) {
		gameObject.SetActive (true);
	}

	public virtual void Close () {
		gameObject.SetActive (false);
	}
}
