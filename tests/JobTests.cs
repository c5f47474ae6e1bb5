/*
 * Drives the game through one player-facing job per test, each starting from the fresh scene,
 * fixed seed and empty settings that the GameTest constructor sets up. Tests issue text commands
 * such as seconds, frames, click, tilt, press and swipe, then check objects found by name, label
 * texts, saved settings and the captured host output. StartLevel, ClearBoard and Spawn give a
 * running level with an empty board on which a single trap or wall can be placed, and DiesWithin
 * steps 60 frames per requested second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, from the example's start.
public class JobTests : GameTest
{
	[Fact]
	public void LogoFadesInThenOpensThePlayScene ()
	{
		// Half a second in, the logo is expected to be partway through its fade, with an alpha
		// from 0.3 to 0.6. By 1.3 seconds in total the logo is gone and the play scene exists.
		Run ("seconds 0.5");
		float alpha = Find ("Logo").GetComponent<UIPanel> ().alpha;
		Assert.InRange (alpha, 0.3f, 0.6f);
		Run ("seconds 0.8");
		Assert.Null (Find ("Logo"));
		Assert.NotNull (Find ("PlayScene"));
	}

	[Fact]
	public void OpeningRollsIntoTheBallThenTheMenuFadesIn ()
	{
		// At 1.8 seconds the ball's animator is running while the menu panel is still fully
		// transparent. After 2 seconds more, 3.8 in total, the ball is gone and the menu is fully
		// shown.
		Run ("seconds 1.8");
		Assert.True (Find ("Ball").GetComponent<Animator> ().enabled);
		Assert.Equal (0f, Find ("MainScene").GetComponent<UIPanel> ().alpha);
		Run ("seconds 2");
		Assert.Null (Find ("Ball"));
		Assert.True (Find ("MainScene").GetComponent<UIPanel> ().alpha >= 1);
	}

	[Fact]
	public void FirstStartShowsTheTutorialThenLevelOne ()
	{
		// StartLevel is not used here, so the tutorial flag is still unset and the start click
		// must show the tutorial instead of the player.
		Run ("seconds 4.5", "click StartButton", "frames 2");
		Assert.NotNull (Find ("Toturial"));
		Assert.Null (Player);
		Run ("click Toturial", "frames 2");
		// Closing the tutorial stores 1 under the same key that StartLevel sets ahead of time to
		// skip this screen.
		Assert.Equal (1, PlayerPrefs.GetInt ("Toturial"));
		Assert.Null (Find ("Toturial"));
		Assert.NotNull (Player);
		Assert.Equal ("Stage 1", Label ("StateInfo"));
		Assert.NotNull (Find ("RotationUI"));
		Assert.NotNull (Find ("ScoreUI"));
		Assert.Contains (Map (), row => row.Contains ('$'));
		// Host.Errors must stay at zero over the whole start path.
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void HardModeDrawsTheWallsBlack ()
	{
		// The mode has to be chosen on the menu before StartLevel. The check sums the three colour
		// channels, so only pure black gives 0.
		Run ("seconds 4.5", "click ModeToolButton", "click ModeSelect");
		Assert.True (State.HardMode);
		StartLevel ();
		Transform walls = Find ("MapTools").transform.Find ("Walls");
		Assert.True (walls.childCount > 0);
		Assert.All (walls.GetComponentsInChildren<SpriteRenderer> (), r => Assert.Equal (0f, r.color.r + r.color.g + r.color.b));
	}

	[Fact]
	public void ModeAndMenuToolsOpenAndClose ()
	{
		Run ("seconds 4.5", "click ModeToolButton");
		Assert.NotNull (Find ("ModeTool"));
		// While the mode tool is open its own button is hidden. The menu tool's button must be
		// shown again once that tool is closed.
		Assert.Null (Find ("ModeToolButton"));
		Run ("click ModeToolClose");
		Assert.Null (Find ("ModeTool"));
		Run ("click MenuToolButton");
		Assert.NotNull (Find ("MenuTool"));
		Run ("click MenuToolOut");
		Assert.Null (Find ("MenuTool"));
		Assert.NotNull (Find ("MenuToolButton"));
	}

	[Fact]
	public void SwitchesAreSavedRestoredAndObeyed ()
	{
		// Each click flips one switch. Restart rebuilds the scene on the same prefs file, so the
		// values it restores prove they were saved.
		Run ("seconds 4.5", "click MenuToolButton", "click SoundButton", "click VibrationButton");
		Assert.True (SoundManager.Instance.Mute);
		Assert.False (SoundManager.Instance.Vibration);
		Restart ();
		Assert.True (SoundManager.Instance.Mute);
		Assert.False (SoundManager.Instance.Vibration);
		Run ("click MenuToolButton");
		Assert.NotNull (Find ("SoundOff"));
		Assert.NotNull (Find ("VibrationOff"));
		Run ("click MenuToolOut", "click ShopButton", "click ShopHome", "click FreeCoin", "frames 2");
		// While muted, the free coin sound is still played, but at volume 0.
		Assert.Contains ("Play coin on CoinParticle at volume 0", Output);
		StartLevel ();
		Player.SendMessage ("PlayerDie");
		// With vibration off, dying must write no Vibrate line, unlike in
		// DeathLeadsToTheRestartScreenAndRetry.
		Assert.DoesNotContain ("Vibrate", Output);
	}

	[Fact]
	public void CreditsToggle ()
	{
		Run ("seconds 4.5", "click MenuToolButton", "click CreditsButton");
		Assert.NotNull (Find ("Credits"));
		// A second click on the same button closes the credits again.
		Run ("click CreditsButton");
		Assert.Null (Find ("Credits"));
	}

	[Fact]
	public void LinksFillInAndOpenTheirAddresses ()
	{
		// Fifteen frames are allowed for the link sprites to fill. BG only has to reach at least
		// 1.
		Run ("seconds 4.5", "click MenuToolButton", "frames 15");
		Assert.Equal (1f, Find ("FaceBook").GetComponent<UISprite> ().fillAmount);
		Assert.Equal (1f, Find ("Review").GetComponent<UISprite> ().fillAmount);
		Assert.True (Find ("BG").GetComponent<UISprite> ().fillAmount >= 1);
		Run ("click FaceBook");
		// Only the scheme and the start of each address are pinned. The pattern also needs the
		// OpenURL line to be the last one in the output.
		Assert.Matches ("OpenURL https://www\\.facebook\\.com/\\S+\\s*$", Output);
		Run ("click Review");
		Assert.Matches ("OpenURL market://details\\?id=\\S+\\s*$", Output);
	}

	[Fact]
	public void PauseStopsTimeAndResumes ()
	{
		StartLevel ();
		ClearBoard ();
		Run ("click PauseButton", "tilt 1 0", "seconds 1");
		Assert.Equal (0f, Time.timeScale);
		Assert.NotNull (Find ("PauseImage"));
		// ClearBoard leaves nothing that could move the player, so any change in x from 0 could
		// only come from the tilt, which pause must block.
		Assert.Equal (0f, Player.transform.position.x);
		Run ("click PauseButton", "seconds 0.2");
		Assert.Null (Find ("PauseImage"));
		Assert.True (Player.transform.position.x > 0);
	}

	[Fact]
	public void LevelOneBoardIsBuilt ()
	{
		StartLevel ();
		string[] map = Map ();
		// The level-1 dump is 17 rows of 22 characters, with exactly one coin and one player, some
		// walls, seven traps under the Trap holder and a rolling stone.
		Assert.Equal (17, map.Length);
		Assert.All (map, row => Assert.Equal (22, row.Length));
		Assert.Equal (1, string.Concat (map).Count (c => c == '$'));
		Assert.Equal (1, string.Concat (map).Count (c => c == '@'));
		Assert.Contains (map, row => row.Contains ('#'));
		Assert.Equal (7, Find ("MapTools").transform.Find ("Trap").childCount);
		Assert.NotNull (Find ("RollingStone(Clone)"));
	}

	[Fact]
	public void TiltMovesWallsStopRotationTurns ()
	{
		StartLevel ();
		ClearBoard ();
		Spawn (Maps.tilePrefab.gameObject, 2.5f, -0.5f);
		Run ("tilt 1 0", "seconds 1");
		// A wall tile at x 2.5 stops the rightward roll, so the player starting at x 0 must end
		// between 1.3 and 1.61 instead of passing through.
		Assert.InRange (Player.transform.position.x, 1.3f, 1.61f);
		Run ("tilt 0 0", "press Left_Rotate", "frames 30", "release Left_Rotate", "frames 10");
		// Holding left rotate for 30 frames and then waiting 10 frames must reach 45 degrees, to
		// one decimal. Right rotate for 30 frames brings it back to 0.
		Assert.Equal (45f, Player.transform.rotation.zAngle, 1);
		Run ("press Right_Rotate", "frames 30", "release Right_Rotate");
		Assert.Equal (0f, Player.transform.rotation.zAngle, 1);
	}

	[Fact]
	public void TakingTheCoinScoresAndMovesIt ()
	{
		StartLevel ();
		GameObject coin = Find ("Coin(Clone)");
		Vector3 at = coin.transform.position;
		Player.transform.position = at;
		Run ("frames 3");
		Assert.Equal (1, State.Score);
		Assert.Equal (1, State.CoinCount);
		Assert.Contains ("Play coin on Player", Output);
		Assert.NotNull (Find ("CoinEffect(Clone)"));
		Assert.NotEqual (at, coin.transform.position);
		// The coin moves to a new spot but stays collectable.
		Assert.True (coin.GetComponent<BoxCollider2D> ().enabled);
		Run ("frames 3");
		// The labels are checked only after three more frames.
		Assert.Equal ("1", Label ("ScoreLabel"));
		Assert.Equal ("1", Label ("CoinLabel"));
		at = coin.transform.position;
		// A coin that is not taken moves again by itself within 10.5 seconds.
		Run ("seconds 10.5");
		Assert.NotEqual (at, coin.transform.position);
	}

	[Fact]
	public void FourCoinsLevelUp ()
	{
		StartLevel ();
		Run ("seconds 1.2");
		for (int i = 0; i < 4; i++) {
			// The coin is looked up again on each pass, because it moves after each take.
			Player.transform.position = Find ("Coin(Clone)").transform.position;
			Run ("frames 3");
		}
		Assert.Equal (2, State.Level);
		Assert.Equal ("Stage 2", Label ("StateInfo"));
		Assert.True (Player.GetComponent<Player> ().Stop);
		string[] map = Map ();
		// Level 2 grows the board to 18 rows of 25 characters and holds 13 traps. The player stays
		// stopped until StateInfo goes, 1.1 seconds later.
		Assert.Equal (18, map.Length);
		Assert.Equal (25, map [0].Length);
		Assert.Equal (13, Find ("MapTools").transform.Find ("Trap").childCount);
		Run ("seconds 1.1");
		Assert.Null (Find ("StateInfo"));
		Assert.False (Player.GetComponent<Player> ().Stop);
	}

	[Theory]
	[InlineData ("trap_B_1", 0)]
	[InlineData ("trap_B_4", 0)]
	[InlineData ("trab_C", 0)]
	[InlineData ("ArrowTrap", 2.5f)]
	[InlineData ("BiteTrap", 1)]
	[InlineData ("LazerTrap", 3.5f)]
	[InlineData ("RiseTrap", 1)]
	[InlineData ("Rise2Trap", 2)]
	public void TrapsKill (string trap, float seconds)
	{
		StartLevel ();
		ClearBoard ();
		// Each trap is taken by name from the two prefab lists and spawned on the player at the
		// origin. The second value is how long it takes to kill, and DiesWithin allows 0.1 seconds
		// more: ArrowTrap gets 2.6 seconds, 156 frames.
		GameObject prefab = Maps.Trap1_1ObjList.Concat (Maps.Trap3_3ObjList).First (t => t.name == trap);
		Spawn (prefab, 0, 0);
		Assert.True (DiesWithin (seconds + 0.1f));
	}

	[Fact]
	public void SpinTrapAndRollingStoneKill ()
	{
		StartLevel ();
		ClearBoard ();
		// The trap at index 6 is spawned 1.5 to the right, and the tilt rolls the player into it
		// within 0.5 seconds.
		Spawn (Maps.Trap1_1ObjList [6], 1.5f, 0);
		Run ("tilt 1 0");
		Assert.True (DiesWithin (0.5f));
		Assert.Contains ("in?", Output);
		Run ("tilt 0 0", "seconds 1.1", "click Retry", "seconds 1.2");
		ClearBoard ();
		// Launched from (-12, 10), the stone must miss the player for 38 seconds yet hit within
		// the next 4, a window between frames 2280 and 2520.
		Spawn (Maps.RollingStones, 0, 0).GetComponent<RollingStone> ().TestSpown = new Vector2 (-12, 10);
		Assert.False (DiesWithin (38));
		Assert.True (DiesWithin (4));
		Assert.Contains ("Play stone on Stone(Clone)", Output);
	}

	[Fact]
	public void HindranceTraps ()
	{
		StartLevel ();
		ClearBoard ();
		GameObject confuse = Spawn (Maps.Trap1_1ObjList [2], 0, 0);
		Run ("frames 3", "tilt 1 0", "seconds 0.5");
		// The trap at index 2 is destroyed on contact, and afterwards a rightward tilt drives the
		// player left past -1. The effect must be over within 5 seconds.
		Assert.False (confuse);
		Assert.True (Player.transform.position.x < -1);
		Run ("tilt 0 0", "seconds 5");
		Assert.False (Player.GetComponent<Player> ().ConfusePlayer);

		Spawn (Maps.Trap1_1ObjList [4], Player.transform.position.x, 0);
		Run ("frames 3");
		// The trap at index 4 halves the light mask's scale, and the scale returns to 1 after 3
		// seconds.
		Assert.Equal (0.5f, Find ("mask").transform.localScale.x);
		Run ("seconds 3");
		Assert.Equal (1f, Find ("mask").transform.localScale.x);

		float before = Player.transform.position.x;
		Run ("tilt 1 0", "seconds 0.3");
		// before holds the distance covered in 0.3 seconds at normal speed. It is compared to the
		// distance covered after the slow effect from index 3 has worn off.
		before = Player.transform.position.x - before;
		Spawn (Maps.Trap1_1ObjList [3], Player.transform.position.x, 0);
		Run ("frames 3", "seconds 0.5");
		float slow = Player.transform.position.x;
		Run ("seconds 0.5");
		// While slowed, half a second of tilt must cover between 0.5 and 1.6.
		Assert.InRange (Player.transform.position.x - slow, 0.5f, 1.6f);
		Run ("tilt 0 0", "seconds 5.2", "tilt 1 0");
		float after = Player.transform.position.x;
		Run ("seconds 0.3");
		Assert.Equal (before, Player.transform.position.x - after, 3);

		Spawn (Maps.Trap1_1ObjList [4], Player.transform.position.x, 0);
		Run ("tilt 0 0", "frames 3");
		Player.SendMessage ("PlayerDie");
		Run ("seconds 1.1", "click Retry", "seconds 0.2");
		// Only 1.3 seconds pass between the second mask trap and the check, less than its 3
		// seconds, so the retry itself must restore the mask.
		Assert.Equal (1f, Find ("mask").transform.localScale.x);
	}

	[Fact]
	public void TrapSoundsOnlyInTheLight ()
	{
		StartLevel ();
		ClearBoard ();
		AudioSource near = Spawn (Maps.Trap1_1ObjList [5], 2, 0).GetComponent<AudioSource> ();
		AudioSource far = Spawn (Maps.Trap1_1ObjList [5], 8, 0).GetComponent<AudioSource> ();
		Run ("frames 5");
		// The same trap is audible 2 units away but silent 8 units away. Mute then silences the
		// near one as well.
		Assert.Equal (1f, near.volume);
		Assert.Equal (0f, far.volume);
		SoundManager.Instance.Mute = true;
		Run ("frames 5");
		Assert.Equal (0f, near.volume);
		AudioSource stone = Spawn (Maps.RollingStones.GetComponent<RollingStone> ().RollStone, 20, 20).GetComponent<AudioSource> ();
		SoundManager.Instance.Mute = false;
		Run ("frames 2");
		// The stone at (20, 20) is far outside the light but still plays at full volume, and pause
		// silences it.
		Assert.Equal (1f, stone.volume);
		Run ("click PauseButton", "frames 2");
		Assert.Equal (0f, stone.volume);
		Run ("click PauseButton");

		GameObject lazer = Spawn (Maps.Trap3_3ObjList [1], 0, 2.5f);
		AudioSource beam = lazer.GetComponent<LazerTrap> ().LazerPoint.GetComponent<AudioSource> ();
		Run ("seconds 2.5");
		Assert.Equal (1f, beam.volume);
		Run ("seconds 1");
		lazer.transform.position = new Vector3 (0, 9, 0);
		// mark limits the last check to output written after the lazer was moved out of the light
		// to y 9.
		int mark = Output.Length;
		Run ("seconds 2.5");
		Assert.True (beam.gameObject.activeInHierarchy);
		Assert.Equal (0f, beam.volume);
		Assert.Contains ("Play lazer on LazerPoint at volume 0", Output.Substring (mark));
	}

	[Fact]
	public void DeathLeadsToTheRestartScreenAndRetry ()
	{
		StartLevel ();
		State.Score = 7;
		Player.SendMessage ("CatchTrap");
		Assert.Contains ("Vibrate", Output);
		Assert.NotNull (Find ("DethRect(Clone)"));
		Assert.Null (Find ("RotationUI"));
		// Dying must vibrate, leave the square death particle, remove the rotation controls and
		// count one death. After 1.1 seconds the restart screen shows the score of 7 as the best
		// score and saves it.
		Assert.Equal (1, State.DethCount);
		Run ("seconds 1.1");
		Assert.NotNull (Find ("ReStartScene"));
		Assert.Equal ("7", Label ("ScoreLabel"));
		Assert.Equal ("7", Label ("BestScore"));
		Assert.Equal (7, PlayerPrefs.GetInt ("BestScore"));
		Assert.Null (Find ("Coin(Clone)"));
		Run ("click Retry", "seconds 0.2");
		Assert.NotNull (Player);
		Assert.Equal (1, State.Level);
		// Retry returns to level 1 and brings back the coin that was removed on death.
		Assert.NotNull (Find ("Coin(Clone)"));
		Player.SendMessage ("CatchTrap");
		Run ("seconds 1.1", "click Home");
		Assert.NotNull (Find ("MainScene"));
	}

	[Fact]
	public void FreeCoinsThenACooldownThatSurvivesARestart ()
	{
		Run ("seconds 4.5", "click FreeCoin", "frames 2");
		// A free coin grant gives from 10 to 29 coins, shows the amount and saves it.
		Assert.InRange (State.CoinCount, 10, 29);
		Assert.Equal (State.CoinCount.ToString (), Label ("PlusCoin"));
		Assert.Equal (State.CoinCount, PlayerPrefs.GetInt ("Coin"));
		Assert.NotNull (Find ("CoinParticle"));
		Run ("click FreeCoin", "seconds 150");
		Assert.Contains ("FreeCoin takes no click", Output);
		// During the cooldown a click is refused, and after 150 seconds the timer is half full.
		// Together with the 299.9 set below, that points to a cooldown of about 300 seconds.
		Assert.Equal (0.5f, Find ("FreeCoinTimer").GetComponent<UISprite> ().fillAmount, 2);
		Restart ();
		Assert.True (State.TimerOn);
		// TimerOn survives the restart. Pushing Timer to 299.9 must end the cooldown within 10
		// frames, clear the saved flag and enable the button's collider again.
		State.Timer = 299.9f;
		Run ("frames 10");
		Assert.False (State.TimerOn);
		Assert.Equal (0, PlayerPrefs.GetInt ("TimerOn"));
		Assert.True (Find ("FreeCoin").GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void CoinAndScoreLabels ()
	{
		// The coin count is set before the menu is built, so the label is filled on first showing.
		State.CoinCount = 42;
		Run ("seconds 4.5");
		Assert.Equal ("42", Label ("Coins"));
		StartLevel ();
		State.Score = 3;
		Run ("frames 2");
		Assert.Equal ("3", Label ("ScoreLabel"));
		Assert.Equal ("42", Label ("CoinLabel"));
	}

	[Fact]
	public void ShopBuyPickAndWear ()
	{
		Run ("seconds 4.5", "click ShopButton", "frames 2", "swipe -200", "frames 2");
		Assert.Equal ("No.2", Label ("ShopNumber"));
		Assert.Null (Find ("PickButton"));
		// Buying unlocks No.2, and only after swiping away and back is the pick button expected.
		Run ("click BuyButton", "swipe 200", "swipe -200", "frames 2", "click PickButton", "frames 2");
		Assert.Contains (1, State.UseCharacter);
		Assert.Equal ("picked", Find ("PickButton").GetComponent<UISprite> ().spriteName);
		Assert.Equal ("1", PlayerPrefs.GetString ("LastCharacter"));
		Restart ();
		// Restart restores the pick, the level then uses that character's icon, and its death
		// particle is the triangle one.
		Assert.Equal ("1", State.PickCharacter);
		StartLevel ();
		Assert.NotNull (Find ("Icon1(Clone)"));
		Player.SendMessage ("PlayerDie");
		Assert.NotNull (Find ("DethTri(Clone)"));
	}

	[Fact]
	public void DrawForAHundredCoins ()
	{
		State.CoinCount = 250;
		Run ("seconds 4.5", "click PickSceneButton", "frames 2");
		Assert.Null (Find ("CoinCheck"));
		Assert.NotNull (Find ("DrawReady"));
		Run ("click DrawButton", "frames 2");
		// A draw costs 100 coins, so 250 leaves 150, and the new total is saved.
		Assert.Equal (150, State.CoinCount);
		Assert.Equal (150, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal ("character_" + State.BuyC, Find ("DrawResult").GetComponent<UISprite> ().spriteName);
		// New appears exactly when the drawn BuyC is not 0, and the drawn character is always
		// added to the owned list.
		Assert.Equal (State.BuyC != 0, Find ("New") != null);
		Assert.Contains (State.BuyC, State.UseCharacter);
		Assert.Null (Find ("DrawButton"));
		Run ("click DrawButton", "frames 2");
		// The draw button is gone, so a second click costs nothing.
		Assert.Equal (150, State.CoinCount);
		Run ("click PickMain", "click PickSceneButton", "frames 2");
		State.UseCharacter.AddRange (Enumerable.Range (0, 16));
		Run ("click DrawButton", "frames 2");
		// With all 16 characters owned, the draw must report Owned. The second draw leaves 50
		// coins, too few to draw again.
		Assert.NotNull (Find ("Owned"));
		Assert.Null (Find ("New"));
		Run ("click PickMain", "click PickSceneButton", "frames 2");
		Assert.Null (Find ("DrawButton"));
		Assert.Null (Find ("DrawReady"));
		Run ("click CoinCheck");
		Assert.NotNull (Find ("NeedCoins"));
		PlayerPrefs.SetInt ("Toturial", 1);
		Run ("click PickStart", "frames 3");
		Assert.NotNull (Player);
	}

	[Fact]
	public void CameraAndLightFollowThePlayer ()
	{
		StartLevel ();
		ClearBoard ();
		Run ("tilt -1 1", "seconds 0.3");
		Vector3 player = Player.transform.position;
		Assert.True (player.x < -1);
		// Camera and light mask share the player's x and y. After going home and into the pick
		// scene, the camera is back at the origin.
		Assert.Equal ((Vector2)player, (Vector2)Find ("CamManager").transform.position);
		Assert.Equal ((Vector2)player, (Vector2)Find ("mask").transform.position);
		Player.SendMessage ("PlayerDie");
		Run ("seconds 1.1", "click Home", "click PickSceneButton", "frames 2");
		Assert.Equal (Vector3.zero, Find ("CamManager").transform.position);
	}
}
