using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is global: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from the example's scene, empty saved settings of its own and a fixed random
// seed, and drives the game with the example's commands.
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly string prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");

	protected GameTest ()
	{
		PlayerPrefs.Open (prefs);
		Host.Out = output;
		UnityEngine.Random.InitState (1);
		GameScene.Build ();
	}

	public void Dispose ()
	{
		File.Delete (prefs);
		Host.Out = Console.Out;
	}

	protected string Output => output.ToString ();
	protected static PlayerManager State => PlayerManager.Instance;
	protected static GameObject Find (string name) => GameObject.Find (name);
	protected static MapTools Maps => Find ("MapTools").GetComponent<MapTools> ();
	protected static GameObject Player => Find ("Player");

	protected static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run (line);
	}

	// Starts the app again on the same saved settings.
	protected static void Restart ()
	{
		GameScene.Build ();
		Run ("seconds 4.5");
	}

	// Level 1 with the tutorial already seen.
	protected static void StartLevel ()
	{
		PlayerPrefs.SetInt ("Toturial", 1);
		Run ("seconds 4.5", "click StartButton", "frames 3");
	}

	// Leaves the border and the coin: nothing else on the board can stop or hurt the player.
	protected static void ClearBoard ()
	{
		foreach (string holder in new [] { "Trap", "Walls", "Generated Map", "RollingStones" })
			while (Find ("MapTools").transform.Find (holder) != null)
				UnityEngine.Object.DestroyImmediate (Find ("MapTools").transform.Find (holder).gameObject);
	}

	protected static GameObject Spawn (GameObject prefab, float x, float y) =>
		UnityEngine.Object.Instantiate (prefab, new Vector3 (x, y, 0), Quaternion.identity);

	// Runs up to `seconds`, stopping once the player is dead.
	protected static bool DiesWithin (float seconds)
	{
		for (int i = 0; i < seconds * 60; i++) {
			Host.RunFrame ();
			if (Player == null)
				return true;
		}
		return false;
	}

	protected static string Label (string name) => Find (name).GetComponent<UILabel> ().text;

	protected string[] Map ()
	{
		var capture = new StringWriter ();
		Host.Out = capture;
		Run ("map");
		Host.Out = output;
		return capture.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}
}
