// Stand-in for the Unity engine, which is not here: its object model (Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform), with only the members that the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return (!a && !b) || (a && ReferenceEquals(a, b)); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Compares references here, so a destroyed object's Equals(null) is false, while Unity's
		/// Equals gives true, as its == does.
		/// </summary>
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static void Destroy (Object obj) { SceneHost.Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { SceneHost.Destroy(obj, t); }
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			return SceneHost.Instantiate(original, position, rotation);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool live;
		bool active = true;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag that is not defined in its
		/// tag list is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			SceneHost.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (active == value) return;
			active = value;
			SceneHost.ActiveChanged(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (live && activeInHierarchy && c is MonoBehaviour) SceneHost.Wake(c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }
		public Component GetComponent (string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// Itself first, then its active children, depth first.
		public T[] GetComponentsInChildren<T> () {
			if (!active) return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// A name containing '/' is matched whole here, not walked as a path through the hierarchy
		/// as in Unity.
		/// </summary>
		public static GameObject Find (string name) { return SceneHost.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return SceneHost.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object {
		internal bool awoken, started, enabledSent;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T>(); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (!value) enabledSent = false;
				else if (this is MonoBehaviour && gameObject.live && gameObject.activeInHierarchy) SceneHost.Wake((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) { Debug.Log(message); }
		public void Invoke (string methodName, float time) { SceneHost.Invoke(this, methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { SceneHost.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke (string methodName) { SceneHost.CancelInvoke(this, methodName); }
		public Coroutine StartCoroutine (IEnumerator routine) { return SceneHost.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine (string methodName) { return SceneHost.StartCoroutine(this, (IEnumerator)SceneHost.Send(this, methodName), methodName); }
		public void StopCoroutine (string methodName) { SceneHost.StopCoroutine(this, methodName); }
	}

	public enum Space { World, Self }

	// A child keeps its offset and turn relative to its parent.
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate (Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : rotation * translation; }
		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
