// Stand-in for the Unity engine's player loop: the scene's roots, the script lifecycle, message
// calls, coroutines, destruction and the frame clock. The example and the tests drive it through
// RunFrame and Clear. Written from the game's calls, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60;
		public static TextWriter Out = Console.Out;
		public static int Errors;

		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<(Object obj, float at)> destroyQueue = new List<(Object, float)> ();
		static float fixedTime;
		internal static int frame;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		public static void Log (string line) => Out.WriteLine (line);

		// Empties the scene and resets the clock, input and physics: a fresh start for a test.
		public static void Clear ()
		{
			roots.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			Physics2D.contacts.Clear ();
			Physics2D.triggers.Clear ();
			AudioSource.started.Clear ();
			Time.time = Time.deltaTime = fixedTime = 0;
			Time.timeScale = 1;
			Input.acceleration = Input.mousePosition = Vector3.zero;
			Errors = 0;
		}

		// Takes an object out of the scene: a prefab, the original that Instantiate copies.
		public static GameObject Prefab (GameObject go)
		{
			roots.Remove (go);
			return go;
		}

		public static IEnumerable<GameObject> Roots => roots.ToArray ();

		internal static void AddRoot (GameObject go)
		{
			if (!roots.Contains (go))
				roots.Add (go);
		}

		internal static IEnumerable<GameObject> LiveObjects ()
		{
			foreach (GameObject root in roots.ToArray ())
				foreach (GameObject g in Live (root))
					yield return g;
		}

		static IEnumerable<GameObject> Live (GameObject g)
		{
			if (!g.live)
				yield break;
			yield return g;
			foreach (Transform child in g.transform.children.ToArray ())
				foreach (GameObject c in Live (child.gameObject))
					yield return c;
		}

		// Brings each object of the tree up to date with whether it is live: Awake and OnEnable as it
		// comes alive, OnDisable and the end of its coroutines as it stops.
		internal static void Sync (GameObject root)
		{
			foreach (GameObject g in root.Tree ()) {
				bool now = g.activeInHierarchy;
				if (now == g.live)
					continue;
				g.live = now;
				foreach (Component c in g.components.ToArray ()) {
					if (!(c is Behaviour b) || !g.live && !b.awoken)
						continue;
					if (now)
						Wake (c);
					else {
						if (b.enabled)
							Call (b, "OnDisable", null, false);
						coroutines.RemoveAll (co => co.owner == b);
					}
				}
			}
		}

		internal static void Wake (Component c)
		{
			if (!(c is Behaviour b))
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake", null, false);
			}
			if (b.enabled && b.gameObject.live)
				Call (b, "OnEnable", null, false);
		}

		// A method by name, public or not, on the class or a base, taking at most `args` values.
		internal static MethodInfo Find (Type type, string name, int args)
		{
			if (methods.TryGetValue ((type, name, args), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof (object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length <= args) {
						found = m;
						break;
					}
			return methods [(type, name, args)] = found;
		}

		// Calls a script's method by name; an exception is printed and the frame goes on.
		internal static bool Call (Component c, string name, object arg, bool withArg)
		{
			MethodInfo m = Find (c.GetType (), name, withArg ? 1 : 0);
			if (m == null)
				return false;
			try {
				m.Invoke (c, m.GetParameters ().Length == 1 ? new [] { arg } : null);
			} catch (TargetInvocationException e) {
				Report (e.InnerException, c.GetType ().Name + "." + name);
			}
			return true;
		}

		static void Report (Exception e, string where)
		{
			Errors++;
			Log (e.GetType ().Name + ": " + e.Message + " (" + where + ")");
		}

		static void Each (string name)
		{
			foreach (GameObject g in LiveObjects ())
				foreach (Component c in g.components.ToArray ())
					if (c is Behaviour b && b.enabled && b.awoken && g.live && !c.destroyed) {
						if (!b.started) {
							b.started = true;
							Call (b, "Start", null, false);
						}
						if (name != null && b.enabled && g.live)
							Call (b, name, null, false);
					}
		}

		// Runs a coroutine up to its next yield.
		internal static void Step (Coroutine co)
		{
			try {
				if (!co.routine.MoveNext ()) {
					co.done = true;
					return;
				}
			} catch (Exception e) {
				co.done = true;
				Report (e, "coroutine of " + co.owner.GetType ().Name);
				return;
			}
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : -1;
		}

		public static void RunFrame ()
		{
			frame++;
			Time.unscaledDeltaTime = FrameTime;
			Each (null);
			fixedTime += FrameTime * Time.timeScale;
			while (fixedTime >= Physics2D.Step - 1e-6f && Time.timeScale > 0) {
				fixedTime -= Physics2D.Step;
				Time.deltaTime = Physics2D.Step * Time.timeScale;
				Each ("FixedUpdate");
				Physics2D.Simulate ();
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Each ("Update");
			foreach (Coroutine co in coroutines.ToArray ())
				if (!co.done && co.frame < frame && (co.resumeAt < 0 || Time.time >= co.resumeAt - 1e-5f) && coroutines.Contains (co))
					Step (co);
			coroutines.RemoveAll (co => co.done);
			Each ("LateUpdate");
			foreach (var d in destroyQueue.ToArray ())
				if (Time.time >= d.at - 1e-5f) {
					destroyQueue.Remove (d);
					Object.DestroyImmediate (d.obj);
				}
			AudioSource.EndFrame ();
			Input.EndFrame ();
		}

		public static void RunFrames (int n)
		{
			for (int i = 0; i < n; i++)
				RunFrame ();
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1, time, unscaledDeltaTime = Host.FrameTime;
	}
}
