// Unity engine stand-in: the scene's objects, their components and their place in the tree.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		internal static readonly List<GameObject> roots = new List<GameObject>();

		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(System.Type type) {
			Component c = (Component)System.Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the method of that name on every component of this object that has one, as the engine does.
		public void SendMessage(string methodName) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if (m != null) m.Invoke(c, null);
			}
		}

		// Finds an active object by name, or by the end of its path where the name holds a '/'.
		public static GameObject Find(string name) {
			foreach (GameObject root in roots) {
				foreach (Transform t in root.transform.SelfAndDescendants()) {
					if (t.gameObject.activeInHierarchy && t.PathEndsWith(name)) return t.gameObject;
				}
			}
			return null;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } }

		public void SetParent(Transform newParent) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		// The child at that name or path, active or not; null where there is none.
		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}

		internal IEnumerable<Transform> SelfAndDescendants() {
			yield return this;
			foreach (Transform child in children) {
				foreach (Transform t in child.SelfAndDescendants()) yield return t;
			}
		}

		internal string Path() {
			return parentTransform == null ? gameObject.name : parentTransform.Path() + "/" + gameObject.name;
		}

		internal bool PathEndsWith(string path) {
			string full = Path();
			return full == path || full.EndsWith("/" + path);
		}
	}
}
