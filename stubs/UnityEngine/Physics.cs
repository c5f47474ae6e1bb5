// Stand-in for the Unity engine's 2D physics: box colliders, bodies that move by velocity or
// MovePosition, solid boxes that stop a moving body, and the trigger and collision messages.
// Written from the game's calls, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		[NonSerialized] internal Vector2? target;

		// A push of one physics step: velocity grows by the force times the step.
		public void AddForce (Vector2 force) => velocity += force * Physics2D.Step;
		public void MovePosition (Vector2 position) => target = position;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		// Half the box's width and height in the world, turned with the object.
		internal Vector2 Extents ()
		{
			Vector3 s = transform.lossyScale;
			Quaternion r = transform.rotation;
			Vector3 a = r * new Vector3 (size.x * s.x / 2, 0, 0), b = r * new Vector3 (0, size.y * s.y / 2, 0);
			return new Vector2 (Math.Abs (a.x) + Math.Abs (b.x), Math.Abs (a.y) + Math.Abs (b.y));
		}

		internal bool Overlaps (BoxCollider2D o)
		{
			Vector2 d = transform.position - o.transform.position, e = Extents () + o.Extents ();
			return Math.Abs (d.x) < e.x - 1e-3f && Math.Abs (d.y) < e.y - 1e-3f;
		}
	}

	// A 3D box: NGUI buttons take clicks only while it is enabled.
	public class BoxCollider : Behaviour { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		public const float Step = 0.02f;
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> triggers = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		static bool Live (BoxCollider2D c) => c && c.enabled && c.gameObject.live;

		// One fixed step: bodies move, solid boxes stop them, then the messages go out.
		internal static void Simulate ()
		{
			var bodies = new List<Rigidbody2D> ();
			var boxes = new List<BoxCollider2D> ();
			foreach (GameObject g in Host.LiveObjects ())
				foreach (Component c in g.components) {
					if (c is Rigidbody2D r)
						bodies.Add (r);
					if (c is BoxCollider2D b && b.enabled)
						boxes.Add (b);
				}
			var touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			foreach (Rigidbody2D body in bodies) {
				Vector3 from = body.transform.position;
				Vector2 to = body.target ?? (Vector2)from + body.velocity * Step;
				body.target = null;
				if ((Vector2)from == to)
					continue;
				body.transform.position = new Vector3 (to.x, to.y, from.z);
				BoxCollider2D own = body.GetComponent<BoxCollider2D> ();
				if (!Live (own) || own.isTrigger)
					continue;
				bool blocked = false;
				foreach (BoxCollider2D other in boxes)
					if (other != own && !other.isTrigger && own.Overlaps (other))
						blocked |= touching.Add ((own, other));
				if (blocked) {
					body.transform.position = from;
					body.velocity = Vector2.zero;
				}
			}
			foreach (var pair in touching)
				if (!contacts.Contains (pair)) {
					Send (pair.Item1, pair.Item2, "OnCollisionEnter2D", new Collision2D { gameObject = pair.Item2.gameObject });
					Send (pair.Item2, pair.Item1, "OnCollisionEnter2D", new Collision2D { gameObject = pair.Item1.gameObject });
				}
			contacts = touching;

			var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			foreach (Rigidbody2D body in bodies) {
				BoxCollider2D own = body.GetComponent<BoxCollider2D> ();
				if (!Live (own))
					continue;
				foreach (BoxCollider2D other in boxes)
					if (other.gameObject != own.gameObject && (own.isTrigger || other.isTrigger) && own.Overlaps (other)
						&& !overlapping.Contains ((other, own)))
						overlapping.Add ((own, other));
			}
			foreach (var (a, b) in overlapping) {
				string message = triggers.Contains ((a, b)) || triggers.Contains ((b, a)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Send (a, b, message, b);
				Send (b, a, message, a);
			}
			foreach (var (a, b) in triggers)
				if (!overlapping.Contains ((a, b)) && !overlapping.Contains ((b, a))) {
					Send (a, b, "OnTriggerExit2D", b);
					Send (b, a, "OnTriggerExit2D", a);
				}
			triggers = overlapping;
		}

		// Delivers to every script on the receiver while both sides are still there. An exit also
		// reaches a side that was switched off or stopped being live (Unity's callbacksOnDisable).
		static void Send (BoxCollider2D to, BoxCollider2D other, string message, object arg)
		{
			bool exit = message == "OnTriggerExit2D";
			if (exit ? !to : !Live (to) || !Live (other))
				return;
			foreach (Component c in to.gameObject.components.ToArray ())
				if (c is MonoBehaviour && (exit || to.gameObject.live))
					Host.Call (c, message, arg, true);
		}
	}
}
