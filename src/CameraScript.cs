using UnityEngine;

public class CameraScript : MonoBehaviour {

	public static CameraScript instance;

	public CameraState state;
	public float speed = 5f;
	// Height and pitch angle of each CameraType, indexed by its value.
	public float[] heights = new float[(int)CameraType.Count];
	public float[] angles = new float[(int)CameraType.Count];

	void Awake () {
		instance = this;
	}

	void Start () {
		RefreshCameraType ();
	}

	void Update () {
		// Flies forward only in the Normal state; the others hold still.
		if (state == CameraState.Normal)
			transform.position += Vector3.forward * speed * Time.deltaTime;
	}

	public void SetState (CameraState newState) {
		state = newState;
	}

	public void RefreshCameraType () {
		int type = StorageController.CameraType;
		transform.position = new Vector3 (transform.position.x, heights [type], transform.position.z);
		transform.localEulerAngles = new Vector3 (angles [type], 0, 0);
	}
}
