/*
 * Splits a command line, dispatches on its first word and drives the Host loop or the scene.
 * Frames and seconds step RunFrame, tilt and swipe set Input, click and press reach scripts
 * through SendMessage or the press delegate, and show and map print the scene as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

// The example's commands, one a line: frames, seconds, tilt, click, press, release, swipe, show,
// map, prefs. What they print goes to Host.Out.
public static class Commands
{
	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// Only the two exception types below are caught: "frames" alone fails on w [1] with
		// IndexOutOfRangeException, and "frames x" fails with FormatException.
		try {
			switch (w [0]) {
			case "frames": Host.RunFrames (int.Parse (w [1])); break;
			// Sixty frames a second, matching Host.FrameTime: "seconds 1.5" runs 90 frames.
			case "seconds": Host.RunFrames ((int)Math.Round (Number (w [1]) * 60)); break;
			case "tilt": Input.acceleration = new Vector3 (Number (w [1]), Number (w [2]), 0); break;
			// Without a method word, OnClick is sent, the name ButtonMessage answers to.
			case "click": Click (w [1], w.Length > 2 ? w [2] : "OnClick"); break;
			case "press":
			case "release": Press (w [1], w [0] == "press"); break;
			case "swipe": Swipe (Number (w [1])); break;
			case "show": Show (w.Length > 1 ? w [1] : null); break;
			case "map": Map (); break;
			case "prefs":
				foreach (var pref in PlayerPrefs.All.OrderBy (p => p.Key))
					Host.Log (pref.Key + " = " + pref.Value);
				break;
			default: Host.Log ("Unknown command: " + w [0]); break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			Host.Log ("Bad command: " + line);
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses alike under any locale.
	/// </summary>
	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static GameObject Live (string name)
	{
		// A null result is logged here and handed back, so callers only have to stop.
		GameObject go = GameObject.Find (name);
		if (go == null)
			Host.Log ("No live object " + name);
		return go;
	}

	static void Click (string name, string method)
	{
		GameObject go = Live (name);
		if (go == null)
			return;
		// This 3D box is the one GameScene.Button adds. A disabled box refuses the click, while an
		// object with no box at all still gets the message.
		BoxCollider box = go.GetComponent<BoxCollider> ();
		if (box != null && !box.enabled)
			Host.Log (name + " takes no click: its collider is off");
		else
			go.SendMessage (method);
	}

	static void Press (string name, bool down)
	{
		GameObject go = Live (name);
		UIEventListener listener = go?.GetComponent<UIEventListener> ();
		// A missing object was already logged by Live; an object without a listener or without an
		// onPress handler is reported instead.
		if (go != null && listener?.onPress == null)
			Host.Log (name + " takes no press");
		else if (go != null)
			listener.onPress (go, down);
	}

	static void Swipe (float dx)
	{
		// Press at a fixed point and run a frame, then move by dx and release in the next frame.
		Input.mousePosition = new Vector3 (640, 360, 0);
		Input.SetMouseButton (true);
		Host.RunFrame ();
		Input.mousePosition += new Vector3 (dx, 0, 0);
		Input.SetMouseButton (false);
		Host.RunFrame ();
	}

	// Live objects under NAME (all of them without one), one a line.
	static void Show (string name)
	{
		// No name means every active root; a name gives one object, possibly null, which the
		// filter below drops.
		IEnumerable<GameObject> tops = name == null ? Host.Roots.Where (r => r.activeInHierarchy) : new [] { Live (name) };
		foreach (GameObject top in tops.Where (t => t != null))
			Describe (top.transform);
	}

	static void Describe (Transform t)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		var s = new StringBuilder (Path (t));
		if (t.tag != "Untagged")
			s.Append (" [" + t.tag + "]");
		s.Append (" at " + t.position);
		if (Math.Abs (t.rotation.zAngle) > 0.01f)
			s.Append (string.Format (CultureInfo.InvariantCulture, " turned {0:0.#}", t.rotation.zAngle));
		if (t.GetComponent<UILabel> () is UILabel label)
			s.Append (" text \"" + label.text + "\"");
		if (t.GetComponent<UISprite> () is UISprite sprite)
			s.Append (string.Format (CultureInfo.InvariantCulture, " sprite {0} fill {1:0.##}", sprite.spriteName, sprite.fillAmount));
		if (t.GetComponent<UIPanel> () is UIPanel panel)
			s.Append (string.Format (CultureInfo.InvariantCulture, " alpha {0:0.##}", panel.alpha));
		// The colour is shown only when the channels sum below 3, so plain white is left out.
		if (t.GetComponent<SpriteRenderer> () is SpriteRenderer r && r.sprite != null)
			s.Append (" image " + r.sprite.name + (r.color.r + r.color.g + r.color.b < 3 ? " " + r.color : ""));
		Host.Log (s.ToString ());
		for (int i = 0; i < t.childCount; i++)
			Describe (t.GetChild (i));
	}

	static string Path (Transform t) => t.parent == null ? t.name : Path (t.parent) + "/" + t.name;

	// The board, a character a tile: # wall, = border, T trap, $ coin, @ player, . floor.
	static void Map ()
	{
		GameObject maps = GameObject.Find ("MapTools");
		PlayerManager state = PlayerManager.Instance;
		// A MapTools object with a Coin child is taken as a built board.
		if (maps == null || maps.transform.Find ("Coin") == null) {
			Host.Log ("No board");
			return;
		}
		// The grid reaches one tile past the move bounds for the border. With MinMoveXY (-3, -3)
		// and MaxMoveXY (3, 3), min is (-4, -4) and width is 7 + 2 = 9, so columns cover x from -4
		// to 4; column x stands for world x min.x + x.
		Vector2 min = state.MinMoveXY - Vector2.one;
		int width = (int)Math.Round (state.MaxMoveXY.x - min.x) + 2, height = (int)Math.Round (state.MaxMoveXY.y - min.y) + 2;
		var grid = new char[height, width];
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++)
				grid [y, x] = '.';
		var marks = new Dictionary<string, char> { { "Walls", '#' }, { "WalltoSuburbs", '=' }, { "Trap", 'T' }, { "Coin", '$' } };
		for (int h = 0; h < maps.transform.childCount; h++) {
			Transform holder = maps.transform.GetChild (h);
			if (!marks.ContainsKey (holder.name))
				continue;
			for (int i = 0; i < holder.childCount; i++) {
				Transform o = holder.GetChild (i);
				BoxCollider2D box = o.GetComponent<BoxCollider2D> ();
				// Half extents come from the 2D box times the absolute world scale, or half a tile
				// without a box. A tile is marked when its centre lies strictly inside, so at unit
				// scale a 3-tile trap's 2.8 box gives 1.4 and marks three tiles on each axis.
				Vector2 half = box == null ? new Vector2 (0.5f, 0.5f) : new Vector2 (box.size.x * Math.Abs (o.lossyScale.x), box.size.y * Math.Abs (o.lossyScale.y)) / 2;
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
						if (Math.Abs (min.x + x - o.position.x) < half.x && Math.Abs (min.y + y - o.position.y) < half.y)
							grid [y, x] = marks [holder.name];
			}
		}
		GameObject player = GameObject.Find ("Player");
		if (player != null) {
			// The player is rounded to its nearest tile and drawn last over any mark, unless it
			// falls outside the grid.
			int px = (int)Math.Round (player.transform.position.x - min.x), py = (int)Math.Round (player.transform.position.y - min.y);
			if (px >= 0 && px < width && py >= 0 && py < height)
				grid [py, px] = '@';
		}
		// Rows print from the highest y down, so up on screen is up in the world.
		for (int y = height - 1; y >= 0; y--) {
			var row = new StringBuilder ();
			for (int x = 0; x < width; x++)
				row.Append (grid [y, x]);
			Host.Log (row.ToString ());
		}
	}
}
