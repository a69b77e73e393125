// Stand-in for Unity's scene objects (Unity is not on this machine): Object, GameObject,
// Component, MonoBehaviour and Transform, with the calls that the game's code makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool (Object o) => o is not null && !o.destroyed;
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || !a && !b;
		public static bool operator != (Object a, Object b) => !(a == b);

		// Copies the object and its children into the scene: each component is made new, then
		// its public fields (not dictionaries) are copied, with references into the copied
		// hierarchy pointed at the copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy ((GameObject)original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component)
					foreach (var field in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
						object value = field.GetValue (pair.Key);
						if (value is IDictionary)
							continue;
						if (value is Object[] array) {
							array = (Object[])array.Clone ();
							for (int i = 0; i < array.Length; i++)
								if (array[i] is not null && map.TryGetValue (array[i], out Object o))
									array[i] = o;
							value = array;
						} else if (value is Object reference && map.TryGetValue (reference, out Object o))
							value = o;
						field.SetValue (pair.Value, value);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject (original.name) { layer = original.layer, tag = original.tag, active = original.active };
			copy.transform.SetParent (parent);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Where (c => c is not Transform))
				map[c] = copy.Add ((Component)Activator.CreateInstance (c.GetType ()));
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) { Engine.toDestroy.Add (obj); }

		public static void DontDestroyOnLoad (Object obj) { ((GameObject)obj).persistent = true; }
	}

	public class GameObject : Object {
		public int layer;
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true, persistent;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) { active = value; }
		public T AddComponent<T> () where T : Component, new () => (T)Add (new T ());
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		public bool CompareTag (string t) => tag == t;
		public static GameObject[] FindGameObjectsWithTag (string t) => Engine.objects.Where (g => g.tag == t && g.activeInHierarchy).ToArray ();

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public bool CompareTag (string t) => gameObject.CompareTag (t);
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { Engine.invokes.Add ((this, methodName, Time.time + time)); }
		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }
		public void StartCoroutine (string methodName, object value) { Engine.Run (this, Engine.Send (this, methodName, value) as IEnumerator, methodName); }
		// As in Unity, this stops only coroutines started by name.
		public void StopCoroutine (string methodName) { Engine.Stop (this, methodName); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	// No scale: a child keeps its local position and rotation and follows its parent.
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.inverse * value;
		}

		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler (value);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void SetParent (Transform p) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = pos;
			rotation = rot;
		}

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }
	}
}
