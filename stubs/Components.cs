// Stand-in for Unity's physics, sound and UI components (Unity is not on this machine): plain
// data, no simulation, no sound and no pixels. A collider is a box of size around its object.
using System;

namespace UnityEngine {

	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs (d.x) * 2 < size.x + other.size.x && Math.Abs (d.y) * 2 < size.y + other.size.y && Math.Abs (d.z) * 2 < size.z + other.size.z;
		}
	}

	public class BoxCollider : Collider { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public bool useGravity;
		public void AddTorque (Vector3 torque, ForceMode mode) { }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Component {
		public bool loop;
		public AudioClip clip;
		public void Play () { }
		public void Stop () { }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class RectTransform : Component {
		public Vector2 sizeDelta, anchoredPosition;
	}

	public class ExecuteInEditModeAttribute : Attribute { }
}

namespace UnityEngine.UI {

	public class Button : Component {
		public bool interactable = true;
	}

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
		public RectTransform rectTransform => GetComponent<RectTransform> ();
	}
}
