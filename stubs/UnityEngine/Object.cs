// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and coroutines. Written from the game's calls, not Unity's code; the
// frame loop that drives them is Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public virtual string name { get => m_name; set => m_name = value; }

		// False for null and for a destroyed object, as `if (obj)` reads in the scripts.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<object, object> ();
			GameObject copy = Cloner.Clone (source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.lp = position;
			copy.transform.lr = rotation;
			Host.AddRoot (copy);
			Host.Sync (copy);
			return (T)map [original];
		}

		public static void Destroy (Object obj, float t = 0)
		{
			if (obj)
				Host.destroyQueue.Add ((obj, Time.time + t));
		}

		public static void DestroyImmediate (Object obj)
		{
			if (!obj)
				return;
			// Unity sends OnDisable and OnDestroy to a component destroyed this way; here the
			// component is only taken off its object and marked destroyed.
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			var go = (GameObject)obj;
			go.destroying = true;
			Host.Sync (go);
			go.transform.SetParentRaw (null);
			Host.roots.Remove (go);
			foreach (GameObject g in go.Tree ()) {
				g.destroyed = true;
				foreach (Component k in g.components)
					k.destroyed = true;
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true, live, destroying;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool root)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			if (root)
				Host.AddRoot (this);
		}

		// The engine's old flag: reading gives the object's own switch, writing switches it.
		public bool active { get => activeSelf; set => SetActive (value); }

		public bool activeInHierarchy {
			get {
				if (!activeSelf || destroying || destroyed)
					return false;
				Transform p = transform.m_parent;
				return p == null ? Host.roots.Contains (this) : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			Host.Sync (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (live)
				Host.Wake (c);
			return c;
		}

		/// <summary>
		/// Only an exact name is matched; Unity also reads a name with slashes as a path through
		/// the hierarchy, which this stub does not.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject g in Host.LiveObjects ())
				if (g.name == name)
					return g;
			return null;
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			if (live)
				foreach (Component c in components.ToArray ())
					received |= Host.Call (c, methodName, value, true);
			if (!received)
				Host.Log ("SendMessage " + methodName + " has no receiver!");
		}

		internal IEnumerable<GameObject> Tree ()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray ())
				foreach (GameObject g in child.gameObject.Tree ())
					yield return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// The object itself and all below it, inactive ones included.
		public T[] GetComponentsInChildren<T> ()
		{
			// Unity's form without arguments skips inactive objects, so this stub can return
			// components that Unity would leave out.
			var found = new List<T> ();
			foreach (GameObject g in gameObject.Tree ())
				foreach (Component c in g.components)
					if (c is T t)
						found.Add (t);
			return found.ToArray ();
		}

		public void SendMessage (string methodName, object value = null) => gameObject.SendMessage (methodName, value);
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		[NonSerialized] internal bool awoken, started;

		public bool enabled {
			get => m_enabled;
			set {
				if (m_enabled == value)
					return;
				m_enabled = value;
				if (gameObject != null && gameObject.live && awoken)
					Host.Call (this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = Host.Find (GetType (), methodName, 0);
			if (m == null) {
				Host.Log ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine, frame = Host.frame };
			Host.Step (co);
			if (!co.done)
				Host.coroutines.Add (co);
			return co;
		}
	}

	// A state behaviour of an Animator; the engine never calls into an empty one.
	public class StateMachineBehaviour : Object { }

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform m_parent;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 lossyScale => m_parent == null ? ls : Vector3.Scale (m_parent.lossyScale, ls);

		public Vector3 position {
			get => m_parent == null ? lp : m_parent.position + m_parent.rotation * Vector3.Scale (m_parent.lossyScale, lp);
			set {
				if (m_parent == null) {
					lp = value;
					return;
				}
				Vector3 s = m_parent.lossyScale, v = Quaternion.Inverse (m_parent.rotation) * (value - m_parent.position);
				lp = new Vector3 (v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation {
			get => m_parent == null ? lr : m_parent.rotation * lr;
			set => lr = m_parent == null ? value : Quaternion.Inverse (m_parent.rotation) * value;
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent {
			get => m_parent;
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParentRaw (value);
				if (value == null)
					Host.AddRoot (gameObject);
				else
					Host.roots.Remove (gameObject);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				ls = new Vector3 (s.x / ps.x, s.y / ps.y, s.z / ps.z);
				Host.Sync (gameObject);
			}
		}

		internal void SetParentRaw (Transform value)
		{
			m_parent?.children.Remove (this);
			m_parent = value;
			value?.children.Add (this);
		}

		public int childCount => children.Count;
		public Transform GetChild (int i) => children [i];

		/// <summary>
		/// Unlike Unity, a slash-separated path is not followed: only direct children are searched
		/// by name.
		/// </summary>
		public Transform Find (string n)
		{
			foreach (Transform t in children)
				if (t.name == n && !t.destroyed)
					return t;
			return null;
		}

		public void Rotate (Vector3 eulers) => lr = lr * Quaternion.Euler (eulers);
		public void Rotate (Vector3 axis, float angle) => lr = lr * Quaternion.AngleAxis (angle, axis);
	}

	// Copies a GameObject tree: fields that point inside the tree point at the copy's own parts.
	static class Cloner
	{
		internal static GameObject Clone (GameObject src, Dictionary<object, object> map)
		{
			var copies = new List<(Component, Component)> ();
			GameObject copy = CopyTree (src, map, copies);
			foreach ((Component from, Component to) in copies)
				for (Type t = from.GetType (); t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsDefined (typeof (NonSerializedAttribute)))
							f.SetValue (to, Remap (f.GetValue (from), map));
			return copy;
		}

		static GameObject CopyTree (GameObject src, Dictionary<object, object> map, List<(Component, Component)> copies)
		{
			var go = new GameObject (src.name, false) { tag = src.tag, activeSelf = src.activeSelf };
			Transform t = go.transform;
			t.lp = src.transform.lp;
			t.lr = src.transform.lr;
			t.ls = src.transform.ls;
			map [src] = go;
			map [src.transform] = t;
			foreach (Component c in src.components) {
				if (c is Transform)
					continue;
				var k = (Component)Activator.CreateInstance (c.GetType ());
				k.gameObject = go;
				if (c is Behaviour b)
					((Behaviour)k).enabled = b.enabled;
				go.components.Add (k);
				map [c] = k;
				copies.Add ((c, k));
			}
			foreach (Transform child in src.transform.children)
				CopyTree (child.gameObject, map, copies).transform.SetParentRaw (t);
			return go;
		}

		static object Remap (object v, Dictionary<object, object> map)
		{
			if (v is Object o)
				return map.TryGetValue (o, out object m) ? m : o;
			if (v is Array a) {
				var n = (Array)a.Clone ();
				for (int i = 0; i < n.Length; i++)
					n.SetValue (Remap (n.GetValue (i), map), i);
				return n;
			}
			if (v is IList l && v.GetType ().IsGenericType) {
				var n = (IList)Activator.CreateInstance (v.GetType ());
				foreach (object e in l)
					n.Add (Remap (e, map));
				return n;
			}
			return v;
		}
	}
}
