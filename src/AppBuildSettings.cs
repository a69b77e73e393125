/*
 * Holds a dev-build flag on a component that also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AppBuildSettings : MonoBehaviour {
	
	public bool isDevBuild;

	void Start () {
	}
}
