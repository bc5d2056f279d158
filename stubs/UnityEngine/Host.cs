// Stand-in for the engine's host loop (not engine API): the scene, frames, coroutines, messages and the
// contacts that the physics would report. The example and the tests call it as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static double clock;
		static int frameCount;

		public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

		// Keeps a built object out of the scene, as a prefab to instantiate.
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		// Empties the scene and the sound record.
		public static void Clear()
		{
			roots.Clear();
			doomed.Clear();
			routines.Clear();
			AudioSource.played.Clear();
			clock = 0;
			frameCount = 0;
		}

		internal static bool InScene(GameObject go)
		{
			Transform t = go.transform;
			while (t && t.parent) t = t.parent;
			return !go.destroyed && roots.Contains(t ? t.gameObject : go);
		}

		// Active scene objects, parents before their children.
		internal static List<GameObject> Objects()
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) Collect(root, found);
			return found;
		}

		static void Collect(GameObject go, List<GameObject> found)
		{
			if (!go.active || go.destroyed) return;
			found.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		// Calls the named message, of any access level, on one script.
		internal static void Send(Component c, string message, params object[] args)
		{
			MethodInfo m;
			if (!messages.TryGetValue((c.GetType(), message), out m))
			{
				for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters().Length == args.Length) m = candidate;
				messages[(c.GetType(), message)] = m;
			}
			if (m == null || c.destroyed) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Send(c, message, args);
		}

		// Runs the coroutine to its next yield and schedules the rest.
		internal static void Resume(Routine r)
		{
			if (!r.owner || !r.body.MoveNext()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = clock + (wait != null ? wait.seconds : 0);
			r.frame = frameCount;
			routines.Add(r);
		}

		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = Copy(source, copies);
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			// References inside the copied hierarchy point at the copies; arrays are copied too.
			foreach (Object o in new List<Object>(copies.Values))
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(o);
						Object copy;
						if (v is Object && copies.TryGetValue((Object)v, out copy)) f.SetValue(o, copy);
						else if (v is Array) f.SetValue(o, ((Array)v).Clone());
					}
			roots.Add(clone);
			foreach (MonoBehaviour script in clone.GetComponentsInChildren<MonoBehaviour>()) Send(script, "Awake");
			return clone;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject go = (GameObject)ShallowCopy(source);
			copies[source] = go;
			go.components = new List<Component>();
			foreach (Component c in source.components)
			{
				Component k = (Component)ShallowCopy(c);
				k.gameObject = go;
				if (k is MonoBehaviour) ((MonoBehaviour)k).started = false;
				go.components.Add(k);
				copies[c] = k;
			}
			go.transform = go.GetComponent<Transform>();
			go.transform.parentTransform = null;
			go.transform.children = new List<Transform>();
			foreach (Transform child in source.transform.children) go.transform.Adopt(Copy(child.gameObject, copies).transform);
			return go;
		}

		static object ShallowCopy(object o) { return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null); }

		// One frame: Start for new scripts, Update, due coroutines, then the objects destroyed in it.
		public static void Frame(float deltaTime)
		{
			frameCount++;
			clock += deltaTime;
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				foreach (Component c in go.components) if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour s in scripts) if (!s.started) { s.started = true; Send(s, "Start"); }
			foreach (MonoBehaviour s in scripts) Send(s, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frameCount && clock + 1e-4 >= r.at) { routines.Remove(r); Resume(r); }
			foreach (GameObject go in doomed.ToArray()) Remove(go);
			doomed.Clear();
		}

		// Frames of the given length until the time has passed.
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (double end = clock + seconds - 1e-4; clock < end;) Frame(deltaTime);
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			SendAll(go, "OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
			routines.RemoveAll(r => !r.owner);
		}

		// A contact between two objects, as each side's scripts see it; a's side may touch through a
		// collider of a child.
		public static void Collide(GameObject a, GameObject b, Vector3 relativeVelocity, Collider aCollider = null)
		{
			aCollider = aCollider ?? a.collider;
			Vector3 point = (a.transform.position + b.transform.position) / 2;
			SendAll(a, "OnCollisionEnter", new Collision { gameObject = b, collider = b.collider, relativeVelocity = relativeVelocity,
				contacts = new[] { new ContactPoint { point = point, thisCollider = aCollider, otherCollider = b.collider } } });
			SendAll(b, "OnCollisionEnter", new Collision { gameObject = a, collider = aCollider, relativeVelocity = -relativeVelocity,
				contacts = new[] { new ContactPoint { point = point, thisCollider = b.collider, otherCollider = aCollider } } });
		}

		// A collider entering or leaving a trigger, told to both objects; disabled colliders touch nothing.
		public static void Trigger(Collider trigger, Collider other, bool enter)
		{
			if (!trigger.enabled || !other.enabled) return;
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			SendAll(trigger.gameObject, message, other);
			SendAll(other.gameObject, message, trigger);
		}
	}
}
