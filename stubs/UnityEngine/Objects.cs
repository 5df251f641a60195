// Stand-in for the game engine's objects and components: only the members the scripts use, with
// the engine's rules for destroyed objects (equal to null, false in a condition).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public static implicit operator bool(Object o) {
			return o != null;
		}
		public override bool Equals(object o) {
			return o is Object b && this == b;
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>Copies a GameObject with its components and children.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, whereas Unity also copies a lone component.
			// Fields of the copied components still point at the original's objects, whereas Unity
			// repoints references inside the copied hierarchy to the copies.
			var copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>The components of type T on active objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		/// <summary>
		/// The object goes at once, inside the caller's frame, whereas Unity destroys it only after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) {
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove(c);
			if (obj is GameObject g) {
				GameObject.all.Remove(g);
				g.transform.parent = null;
				foreach (var child in g.transform.children.ToList())
					Destroy(child.gameObject);
				foreach (var k in g.components)
					k.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>Adding a RectTransform replaces the object's Transform.</summary>
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			if (c is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInParent<T>() {
			for (var t = transform; t != null; t = t.parent)
				if (t.GetComponent<T>() is T c)
					return c;
			return default;
		}

		public static GameObject Find(string name) {
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		/// <summary>Calls the method, public or not, on every behaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null) {
			var receivers = components.OfType<MonoBehaviour>().Where(b => b.GetType().GetMethod(methodName, Engine.Any) != null).ToList();
			foreach (var b in receivers)
				Engine.Invoke(b, methodName, value);
			if (receivers.Count == 0)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy(Transform parent) {
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (var c in components)
				copy.components.Add(c.CopyTo(copy));
			copy.transform.parent = parent;
			foreach (var child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() {
			return gameObject.GetComponentInParent<T>();
		}

		internal Component CopyTo(GameObject owner) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is Transform t) {
				t.children = new List<Transform>();
				t.parent = null;
				owner.transform = t;
			}
			if (c is MonoBehaviour b)
				b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		public void Translate(Vector3 translation) {
			position = position + translation;
		}
	}

	public class RectTransform : Transform { }
}
