// Stand-in for the engine's object model (not the engine's code): objects, components and scripts, with
// only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || (a && ReferenceEquals(a, b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The object to instantiate is null.");
			Component component = original as Component;
			GameObject source = component ? component.gameObject : (GameObject)original;
			GameObject clone = Host.Clone(source, position, rotation);
			return component ? clone.components[source.components.IndexOf(component)] : clone;
		}

		public static void Destroy(Object obj)
		{
			if (!obj) return;
			Component component = obj as Component;
			// Components are removed and marked destroyed at once here, unlike Unity, which defers
			// the actual destruction of any object until after the current Update loop;
			// GameObjects are queued in Host.doomed.
			if (component) { component.gameObject.components.Remove(component); component.destroyed = true; }
			else Host.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.roots.Add(this);
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Reset runs as when the editor adds a script; Awake once the object is in the scene.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Send(c, "Reset");
			if (Host.InScene(this)) Host.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : class { return components.Find(c => c is T) as T; }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add(c as T);
			// Children are searched whether they are active or not here, unlike Unity, whose
			// GetComponentsInChildren without includeInactive skips inactive ones.
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		// "Root/Child": an active root object of the scene, then the path below it.
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			// Only roots are matched by the first name here, unlike Unity, whose Find without a
			// slash returns an active object of that name at any depth.
			GameObject root = Host.roots.Find(g => g.name == parts[0] && g.active && !g.destroyed);
			if (root == null || parts.Length == 1) return root;
			Transform t = root.transform.FindChild(parts[1]);
			return t != null ? t.gameObject : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, body = routine }); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
