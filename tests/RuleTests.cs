/*
 * Checks the narrower rules behind the job tests: board layout and growth, where the coin may
 * move, the tutorial and ad counters, best score, shop paging, menu switches, death particles per
 * character and the seeded shuffle. Board checks read the text map from Map, whose first string is
 * the top row, so a row counted from the bottom is read at height - 1 - row. Setting CoinGetCount
 * to 4 and running frames levels up without collecting coins.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest
{
	/// <summary>
	/// The names carry (Clone) because the traps are spawned from prefabs.
	/// </summary>
	static readonly string[] Big = { "BiteTrap(Clone)", "LazerTrap(Clone)", "RiseTrap(Clone)", "Rise2Trap(Clone)" };
	static readonly string[] Plain = { "trap_B_1(Clone)", "trap_B_4(Clone)" };

	/// <summary>
	/// Only direct children of the Trap holder are counted. The holder's own parent is not Trap,
	/// and deeper parts of a trap have other parents.
	/// </summary>
	static List<string> Traps () => Find ("MapTools").transform.Find ("Trap").GetComponentsInChildren<Transform> ()
		.Where (t => t.parent?.name == "Trap").Select (t => t.name).ToList ();

	[Fact]
	public void Board_StartAreaFreeEveryFloorReachableTrapsByKind ()
	{
		StartLevel ();
		string[] map = Map ();
		int height = map.Length;
		// The 2x2 start area: the tiles at x and y -0.5 and 0.5, columns 10-11 and rows 7-8 from the bottom.
		foreach (int col in new [] { 10, 11 })
			foreach (int row in new [] { 7, 8 })
				Assert.Contains (map [height - 1 - row] [col], ".@");
		var seen = new HashSet<(int, int)> { (10, 7) };
		var queue = new Queue<(int, int)> (seen);
		while (queue.Count > 0) {
			(int x, int y) = queue.Dequeue ();
			foreach ((int nx, int ny) in new [] { (x + 1, y), (x - 1, y), (x, y + 1), (x, y - 1) })
				if (!"#=".Contains (map [height - 1 - ny] [nx]) && seen.Add ((nx, ny)))
					queue.Enqueue ((nx, ny));
		}
		// A breadth-first search from the start tile, blocked by '#' and '=', must reach as many
		// tiles as the map has non-blocking characters, so every floor tile is connected.
		Assert.Equal (string.Concat (map).Count (c => !"#=".Contains (c)), seen.Count);
		List<string> traps = Traps ();
		// Three big, two plain and two other traps, the seven counted in LevelOneBoardIsBuilt.
		Assert.Equal (3, traps.Count (Big.Contains));
		Assert.Equal (2, traps.Count (Plain.Contains));
		Assert.Equal (2, traps.Count (t => !Big.Contains (t) && !Plain.Contains (t)));
	}

	[Fact]
	public void Board_SizeStopsGrowingAt44By21 ()
	{
		StartLevel ();
		Maps.SetMaxSizeX = 50;
		Maps.SetMaxSizeY = 30;
		State.CoinGetCount = 4;
		Run ("frames 2");
		string[] map = Map ();
		// Even with the limits raised to 50 and 30, the dump is 23 by 46, two more each way than
		// the 44 by 21 in the name. This rebuild holds 7 traps.
		Assert.Equal (23, map.Length);
		Assert.Equal (46, map [0].Length);
		Assert.Equal (7, Traps ().Count);
	}

	[Fact]
	public void Board_LevelUpWithThePlayerAtTheRightEdge ()
	{
		StartLevel ();
		Player.transform.position = new Vector3 (9.3f, 0, 0);
		State.CoinGetCount = 4;
		Run ("frames 2");
		Assert.Equal (2, State.Level);
		Assert.Equal (0, Host.Errors);
		Assert.Equal (13, Traps ().Count);
		// Pressed into the bottom right corner, below the last row's centre.
		ClearBoard ();
		// Waits out the level-up pause, then rolls right and down into the corner before forcing a
		// second level-up.
		Run ("seconds 1", "tilt 1 0", "seconds 0.5", "tilt 0 -1", "seconds 1");
		State.CoinGetCount = 4;
		Run ("frames 2");
		Assert.Equal (3, State.Level);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void ChangeCoin_MovesTheCoinToAFreeTileBesideAnother ()
	{
		// On this board, by level 6, the traps and walls shut in some single tiles.
		UnityEngine.Random.InitState (2);
		StartLevel ();
		// Five forced level-ups take the board from level 1 to level 6.
		for (int level = 1; level < 6; level++) {
			State.CoinGetCount = 4;
			Run ("frames 2");
		}
		Transform coin = Find ("Coin(Clone)").transform;
		Vector2 min = State.MinMoveXY - Vector2.one;
		for (int i = 0; i < 20; i++) {
			Vector3 before = coin.position;
			State.CoinChange = true;
			Run ("frames 2");
			Assert.NotEqual (before, coin.position);
			string[] map = Map ();
			Assert.Equal (1, string.Concat (map).Count (c => c == '$'));
			// Turns world coordinates into map indexes, e.g. a coin at min.x + 3 is column 3. The
			// row index is flipped because the map's first row is the top.
			int x = (int)System.Math.Round (coin.position.x - min.x), y = map.Length - 1 - (int)System.Math.Round (coin.position.y - min.y);
			// At least one of the four neighbours must be floor or the player.
			Assert.Contains (new [] { map [y] [x - 1], map [y] [x + 1], map [y - 1] [x], map [y + 1] [x] }, ".@".Contains);
		}
	}

	[Fact]
	public void Tutorial_ShownUntilClosedOnce ()
	{
		Run ("seconds 4.5", "click StartButton", "frames 2");
		Assert.NotNull (Find ("Toturial"));
		Run ("click Toturial");
		Restart ();
		Run ("click StartButton", "frames 2");
		Assert.Null (Find ("Toturial"));
		Assert.NotNull (Player);
	}

	[Fact]
	public void Restart_InterstitialOnEveryThirdDeath ()
	{
		StartLevel ();
		for (int death = 1; death <= 3; death++) {
			// The check runs before each death, so the first two deaths show no ad. The third
			// shows one and resets DethCount to 0.
			Assert.DoesNotContain ("Interstitial", Output);
			Player.SendMessage ("PlayerDie");
			Run ("seconds 1.1", "click Retry", "seconds 0.3");
		}
		Assert.Contains ("Interstitial ad shown", Output);
		Assert.Equal (0, State.DethCount);
	}

	[Fact]
	public void BestScore_OnlyRises ()
	{
		StartLevel ();
		State.MaxScore = 10;
		State.Score = 5;
		Player.SendMessage ("PlayerDie");
		Run ("seconds 1.1");
		// A score of 5 below the best of 10 keeps 10, and 12 replaces it and is saved.
		Assert.Equal ("10", Label ("BestScore"));
		Run ("click Retry", "seconds 0.3");
		State.Score = 12;
		Player.SendMessage ("PlayerDie");
		Run ("seconds 1.1");
		Assert.Equal ("12", Label ("BestScore"));
		Assert.Equal (12, PlayerPrefs.GetInt ("BestScore"));
	}

	[Fact]
	public void Shop_SwipesStopAtTheEndsAndNeedAHundredPixels ()
	{
		Run ("seconds 4.5", "click ShopButton", "frames 2", "swipe 200", "frames 2");
		Assert.Equal ("No.1", Label ("ShopNumber"));
		// A 90-pixel swipe is below the threshold. Sixteen swipes from No.1 stop at No.16, with
		// the row at x -4500.
		Run ("swipe -90", "frames 2");
		Assert.Equal ("No.1", Label ("ShopNumber"));
		for (int i = 0; i < 16; i++)
			Run ("swipe -200", "frames 2");
		Assert.Equal ("No.16", Label ("ShopNumber"));
		Assert.Equal (-4500f, Find ("ShopRow").transform.position.x);
	}

	[Fact]
	public void MenuSwitches_SecondClickTurnsBackOn ()
	{
		Run ("seconds 4.5", "click MenuToolButton", "click SoundButton", "click SoundButton", "click VibrationButton", "click VibrationButton");
		Assert.False (SoundManager.Instance.Mute);
		Assert.True (SoundManager.Instance.Vibration);
		Assert.Equal (0, PlayerPrefs.GetInt ("Mute"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Vibration"));
		Assert.Null (Find ("SoundOff"));
	}

	[Fact]
	public void ShapePlayer_GroupsTheCharactersByShape ()
	{
		StartLevel ();
		GameObject player = Player;
		string[] shapes = { "Rect", "Tri", "Circle", "Rect", "Rect", "Rect", "Tri", "Tri", "Tri", "Circle", "Circle", "Circle", "Rect", "Poly", "Poly", "Poly" };
		for (int n = 0; n < 16; n++) {
			State.PickCharacter = n.ToString ();
			// The local reference is kept because Player looks the object up by name. Reactivating
			// it after each death must show the icon for the newly set character.
			player.active = true;
			Assert.NotNull (Find ("Icon" + n + "(Clone)"));
			player.SendMessage ("PlayerDie");
			GameObject particle = Find ("Deth" + shapes [n] + "(Clone)");
			Assert.NotNull (particle);
			// The particle is destroyed so that the next character with the same shape cannot
			// match the old one.
			UnityEngine.Object.DestroyImmediate (particle);
		}
	}

	[Fact]
	public void ShuffleArray_SameSeedSameOrder ()
	{
		int[] a = Utility.ShuffleArray (Enumerable.Range (0, 20).ToArray (), 5);
		int[] b = Utility.ShuffleArray (Enumerable.Range (0, 20).ToArray (), 5);
		int[] c = Utility.ShuffleArray (Enumerable.Range (0, 20).ToArray (), 6);
		Assert.Equal (a, b);
		Assert.NotEqual (a, c);
		// Equal seeds give equal orders and a different seed a different one. The sorted result is
		// still 0 to 19, so the shuffle only permutes.
		Assert.Equal (Enumerable.Range (0, 20), a.OrderBy (i => i));
	}
}
