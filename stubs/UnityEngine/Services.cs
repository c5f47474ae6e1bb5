// Stand-in for the Unity engine's services: Random, Resources, PlayerPrefs, Input, Screen,
// Handheld, Application and Debug. The host (example or test) fills Resources and sets Input;
// PlayerPrefs live in a file in the working folder. Written from the game's calls, not Unity's
// code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random ();

		public static void InitState (int seed) => rng = new System.Random (seed);
		public static int Range (int min, int max) => max <= min ? min : rng.Next (min, max);
		/// <summary>
		/// The result is always below max here, as NextDouble never reaches 1; Unity's float Range
		/// can return max itself.
		/// </summary>
		public static float Range (float min, float max) => min + (float)rng.NextDouble () * (max - min);
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object> ();

		public static void Register (string path, Object asset) => registered [path] = asset;

		public static Object Load (string path, Type type = null) =>
			registered.TryGetValue (path, out Object o) && (type == null || type.IsInstanceOfType (o)) ? o : null;

		public static T Load<T> (string path) where T : Object => Load (path, typeof (T)) as T;
	}

	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, string> values;

		// Points the prefs at another file, read afresh.
		public static void Open (string file)
		{
			path = file;
			values = null;
		}

		public static IReadOnlyDictionary<string, string> All => Values;

		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t', 2))
						.Where (p => p.Length == 2).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		static void Set (string key, string value)
		{
			// Each set writes the whole file at once, where Unity keeps changes in memory until
			// PlayerPrefs.Save or the application quits.
			Values [key] = value;
			File.WriteAllLines (path, Values.Select (p => p.Key + "\t" + p.Value));
		}

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		public static string GetString (string key, string defaultValue = "") => Values.TryGetValue (key, out string v) ? v : defaultValue;
		public static void SetInt (string key, int value) => Set (key, value.ToString ());
		public static void SetString (string key, string value) => Set (key, value);
	}

	public static class Input
	{
		public static Vector3 acceleration, mousePosition;
		static bool down, up;

		// The host presses or lifts the mouse button for the next frame.
		public static void SetMouseButton (bool pressed)
		{
			down = pressed;
			up = !pressed;
		}

		internal static void EndFrame () => down = up = false;

		/// <summary>
		/// Only button 0 is ever reported; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => button == 0 && down;
		public static bool GetMouseButtonUp (int button) => button == 0 && up;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Handheld
	{
		public static void Vibrate () => Host.Log ("Vibrate");
	}

	public static class Application
	{
		public static void OpenURL (string url) => Host.Log ("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log (object message) => Host.Log (message?.ToString () ?? "Null");
	}
}
