// A stand-in for the Unity engine: its objects, components and transforms, as far as the game's scripts and the host call them.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// There are no scene loads here, so there is nothing to keep.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return all.Find(g => g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		internal bool awake;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation;
		// Where LookAt last turned it; there is no rotation arithmetic here.
		public Vector3 forward;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform = value; value.children.Add(this); }
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name);
		}

		public void LookAt(Transform target) {
			forward = (target.position - position).normalized;
		}
	}
}
