/*
 * Builds the whole example scene in code: prefab originals taken out of Host's roots, placeholder
 * sprites and clips, inactive scene roots, and the references between scripts, set as fields even
 * where they point at inactive objects. The order is fixed: Host.Clear first, then every object
 * and field, and last the switch that turns on seven roots, so their scripts wake with their
 * fields already set. The play, restart, shop and draw scenes, the Player and the other roots are
 * left inactive here.
 */
using System.Collections.Generic;
using UnityEngine;

// Builds the objects that the game's scripts look up or are handed, and wires their fields: the
// host's part, in place of a scene file. Sprites and clips are blank placeholders with names.
public static class GameScene
{
	public static void Build ()
	{
		// Empties roots, coroutines, physics contacts, audio, input and the clock, so Build can
		// run again on a fresh scene.
		Host.Clear ();

		// Prefabs, the originals that the scripts copy.
		GameObject wall = Prefab ("Wall", 1, 1, false);
		// The wall original becomes MapTools.tilePrefab below; Border has a box but no sprite and
		// becomes Walls_Suburb.
		Add<SpriteRenderer> (wall).sprite = new Sprite ("wall");
		GameObject border = Prefab ("Border", 1, 1, false);
		GameObject arrow = Prefab ("trab_J_2", 0.4f, 0.4f, true);
		Add<Arrows> (arrow);
		Add<Rigidbody2D> (arrow);
		GameObject coin = Prefab ("Coin", 0.8f, 0.8f, true);
		Add<RndChange> (coin);
		GameObject stone = Prefab ("Stone", 0.9f, 0.9f, true);
		Add<Rigidbody2D> (stone);
		Add<AudioSource> (stone);
		Add<Rolling> (stone);
		// A zero size gives the holder no box; its RollingStone script is handed the stone
		// original.
		GameObject stones = Prefab ("RollingStone", 0, 0, true);
		Add<RollingStone> (stones).RollStone = stone;

		// Eight 1-tile traps, each with a 0.8 trigger. Their order matters: the lines below reach
		// SlowTrap as [3], ArrowTrap as [5] and SpinTrap as [6], and the registrations take
		// trap_B_1 as [0] and trab_C as [7].
		var traps1 = new List<GameObject> {
			Trap<CatchTrap> ("trap_B_1", 1), Trap<Traps1x1> ("trap_B_4", 1), Trap<ConfuseTrap> ("ConfuseTrap", 1),
			Trap<SlowTrap> ("SlowTrap", 1), Trap<LightSmallTrap> ("LightSmallTrap", 1), Trap<ArrowTrap> ("ArrowTrap", 1),
			Trap<SpinTrap> ("SpinTrap", 1), Trap<Traps> ("trab_C", 1)
		};
		Add<SlowTraps> (traps1 [3]);
		traps1 [5].tag = "Ball";
		// SpinTrap's box becomes solid, unlike the other 1-tile traps, and its Spine child gets a
		// script of its own.
		traps1 [6].GetComponent<BoxCollider2D> ().isTrigger = false;
		Add<Spine> (Make ("Spine", traps1 [6]));

		// The 2.8 trigger spans three tiles; each jaw sits one tile to a side with a 0.5 by 3
		// trigger of its own.
		GameObject bite = Trap<BiteTraps> ("BiteTrap", 3);
		foreach (string side in new [] { "Left", "Right" }) {
			GameObject jaw = Make (side, bite);
			jaw.transform.localPosition = new Vector3 (side == "Left" ? -1 : 1, 0, 0);
			Box (jaw, 0.5f, 3, true);
			Add<Bite> (jaw);
		}
		// The beam is an inactive child reached through LazerPoint; the new sprite name matches
		// one of the images registered below.
		GameObject lazer = Trap<LazerTrap> ("LazerTrap", 3);
		lazer.GetComponent<SpriteRenderer> ().sprite = new Sprite ("trab_D_new_1");
		GameObject beam = Make ("LazerPoint", lazer, active: false);
		Box (beam, 3, 0.4f, true);
		Add<AudioSource> (beam);
		Add<LazerSoundTrap> (beam);
		lazer.GetComponent<LazerTrap> ().LazerPoint = beam;
		GameObject rise = Trap<RiseTrap> ("RiseTrap", 3);
		// Animate reads the SpriteRenderer that Trap already added.
		Animate (rise, "trap_rise_ani_", 8);
		// Risers start inactive as 3 by 1 triggers: one at the centre for RiseTrap, and two half a
		// tile below and above for Rise2Trap.
		rise.GetComponent<RiseTrap> ().ChildWall = Riser ("ChildWall", rise, 0);
		GameObject rise2 = Trap<Rise2Trap> ("Rise2Trap", 3);
		Animate (rise2, "trap_rise2_anim_f_", 16);
		rise2.GetComponent<Rise2Trap> ().childs = new [] { Riser ("RiseA", rise2, -0.5f), Riser ("RiseB", rise2, 0.5f) };

		// Originals stored under path strings; a lookup has to use exactly the same string.
		Resources.Register ("03.Prefabs/Trap/Trap1_1/trab_J_2", arrow);
		Resources.Register ("03.Prefabs/Coin/Coin", coin);
		Resources.Register ("03.Prefabs/Trap/Trap1_1/trap_B_1", traps1 [0]);
		Resources.Register ("03.Prefabs/Trap/BiteTrap", bite);
		Resources.Register ("03.Prefabs/Trap/trab_C", traps1 [7]);
		foreach (string image in new [] { "trap_B_2", "trab_D_new_1", "trab_D_new_2" })
			Resources.Register ("04.Images/Trap/" + image, new Sprite (image));

		// Sixteen characters: icon i shows character_i, and the shop row below uses the same
		// count, so one index names a character in every array built from these.
		var characters = new Sprite[16];
		var icons = new GameObject[16];
		for (int i = 0; i < 16; i++) {
			characters [i] = new Sprite ("character_" + i);
			icons [i] = Prefab ("Icon" + i, 0, 0, true);
			Add<SpriteRenderer> (icons [i]).sprite = characters [i];
		}
		var particles = new GameObject[4];
		string[] shapes = { "Rect", "Tri", "Circle", "Poly" };
		for (int i = 0; i < 4; i++) {
			particles [i] = Prefab ("Deth" + shapes [i], 0, 0, true);
			Add<DethParticleScript> (particles [i]);
		}

		// Roots that start live, switched on at the end once they are wired.
		GameObject playerManager = Make ("PlayerManager", active: false);
		Add<PlayerManager> (playerManager);
		GameObject soundManager = Make ("SoundManager", active: false);
		SoundManager sounds = Add<SoundManager> (soundManager);
		sounds.BGSound = new AudioClip ("bg", 30);
		sounds._1x1Trap = new [] { new AudioClip ("stone", 1.5f) };
		// _3x3Trap needs two clips because LazerSound reads index 1; every other array is read
		// only at 0.
		sounds._3x3Trap = new [] { new AudioClip ("bite", 0.5f), new AudioClip ("lazer", 1) };
		// ArrowTrap fires 1.8 s into each play of this clip and plays it again when it ends.
		sounds.buttons = new [] { new AudioClip ("button", 2) };
		sounds.PlayerSound = new [] { new AudioClip ("coin", 0.5f) };
		GameObject admob = Make ("AdmobManager", active: false);
		Add<AdmobManager> (admob);
		GameObject scenesManager = Make ("ScenesManager", active: false);
		SceneChange change = Add<SceneChange> (scenesManager);
		Add<AudioSource> (scenesManager);
		GameObject cam = Make ("CamManager", active: false);
		Add<CamManager> (cam);
		// CamManager.ReStart finds this child by the name "mask", so the name has to stay as it
		// is.
		GameObject mask = Make ("mask", cam, "Mask");
		Box (mask, 6, 6, true);
		Add<Rigidbody2D> (mask);
		GameObject logo = Make ("Logo", active: false);
		Add<Logo> (logo);
		Add<UIPanel> (logo).alpha = 0;
		GameObject mapObject = Make ("MapTools", active: false);
		MapTools map = Add<MapTools> (mapObject);
		map.tilePrefab = wall.transform;
		map.Walls_Suburb = border;
		map.RollingStones = stones;
		map.Trap1_1ObjList = traps1;
		map.Trap3_3ObjList = new List<GameObject> { bite, lazer, rise, rise2 };
		// MapTools gets the wall, border and stone originals and both trap lists, 1-tile and
		// 3-tile.
		map.obstaclePercent = 0.1f;

		// Roots that start inactive.
		GameObject player = Make ("Player", null, "Player", false);
		Player p = Add<Player> (player);
		Add<Rigidbody2D> (player);
		Box (player, 0.8f, 0.8f, false);
		Add<AudioSource> (player);
		p.PlyerIcon = icons;
		p.Particle = particles;
		p.CoinEffect = Prefab ("CoinEffect", 0, 0, true);

		GameObject rotation = Make ("RotationUI", active: false);
		foreach (string name in new [] { "Left_Rotate", "Right_Rotate" }) {
			GameObject button = Make (name, rotation);
			Add<RotationButton> (button).m_PressButton = button;
		}
		GameObject pause = Button ("PauseButton", rotation);
		Add<PauseButton> (pause).PauseImage = Make ("PauseImage", pause, active: false);

		GameObject scoreUI = Make ("ScoreUI", active: false);
		// ScoreUI carries ScoreInfo, whose label is its ScoreLabel child, with a CoinLabel beside
		// it.
		Add<ScoreInfo> (scoreUI).m_score = Add<UILabel> (Make ("ScoreLabel", scoreUI));
		GameObject coinLabel = Make ("CoinLabel", scoreUI);
		Add<UILabel> (coinLabel);
		Add<GetCoinLabel> (coinLabel);

		GameObject stateInfo = Make ("StateInfo", active: false);
		Add<UILabel> (stateInfo);
		Add<StateInfo> (stateInfo).Player = player;
		// The Toturial button is an inactive root; ToturialClose answers its clicks through the
		// box that Button adds.
		GameObject tutorial = Button ("Toturial", null, false);
		Add<ToturialClose> (tutorial);
		// An empty inactive root, handed to PcikCharacter.PickLight below.
		GameObject spotLight = Make ("SpotLightP", active: false);

		// The play scene: the menu and the opening.
		GameObject playScene = Make ("PlayScene", active: false);
		GameObject main = Make ("MainScene", playScene);
		MenuButton menu = Add<MenuButton> (main);
		Add<UIPanel> (main).alpha = 0;
		Add<AudioSource> (main);
		menu.MainScenes = playScene;
		menu.RotationUI = rotation;
		menu.ScoreUI = scoreUI;
		menu.GameStartToPlay = new GameObject[0];
		// A traced click: "click StartButton" sends OnClick to StartButton, whose ButtonMessage
		// sends OnStartClick to MainScene, where MenuButton lives.
		Message ("StartButton", main, main, "OnStartClick");
		GameObject modeTool = Make ("ModeTool", main, active: false);
		// ModeInfo pairs the opening button with its inactive panel; ManuInfo below does the same
		// for MenuTool.
		menu.ModeInfo = new [] { Message ("ModeToolButton", main, main, "OnModeToolOpen"), modeTool };
		Message ("ModeToolClose", modeTool, main, "OnModeToolClose");
		GameObject mode = Button ("ModeSelect", modeTool);
		ModeSelect modeSelect = Add<ModeSelect> (mode);
		modeSelect.Modes = new [] { new Sprite ("mode_normal"), new Sprite ("mode_hard") };
		Add<UISprite> (mode).spriteName = "mode_normal";
		GameObject menuTool = Make ("MenuTool", main, active: false);
		menu.ManuInfo = new [] { Message ("MenuToolButton", main, main, "OnManuToolOpen"), menuTool };
		// Nostick holds the inactive VibrationOff and SoundOff markers, in that order.
		Add<ManuToolClose> (menuTool).Nostick = new [] { Make ("VibrationOff", menuTool, active: false), Make ("SoundOff", menuTool, active: false) };
		Message ("VibrationButton", menuTool, menuTool, "VibrationStop");
		Message ("SoundButton", menuTool, menuTool, "SoundStop");
		Add<MenuToolOut> (Button ("MenuToolOut", menuTool));
		GameObject credits = Make ("Credits", menuTool, active: false);
		Add<Block> (credits);
		Add<CreditsOn> (Button ("CreditsButton", menuTool)).Credits = credits;
		GameObject facebook = Button ("FaceBook", menuTool);
		Add<UISprite> (facebook).fillAmount = 0;
		Add<FaceBookB> (facebook);
		GameObject review = Button ("Review", menuTool);
		Add<UISprite> (review).fillAmount = 0;
		Add<ReviewB> (review);
		GameObject background = Make ("BG", main);
		Add<UISprite> (background).fillAmount = 0;
		Add<TestBGFillAmount> (background);
		Add<SetfocusMain> (Make ("Focus", main));
		GameObject freeCoin = Button ("FreeCoin", main);
		CheckToFreeCoin free = Add<CheckToFreeCoin> (freeCoin);
		// The timer, plus-coin label and particle of FreeCoin are inactive children set as fields;
		// the label sits 36 above the button.
		free.child = Make ("FreeCoinTimer", freeCoin, active: false);
		Add<UISprite> (free.child);
		Add<TimeToCoin> (free.child);
		free.Labels = Make ("PlusCoin", freeCoin, active: false);
		free.Labels.transform.localPosition = new Vector3 (0, 36, 0);
		Add<UILabel> (free.Labels);
		Add<PluseCoinLabel> (free.Labels);
		free.Particle = Make ("CoinParticle", freeCoin, active: false);
		Add<AudioSource> (free.Particle);
		Add<CoinParticleScript> (free.Particle);
		GameObject coins = Make ("Coins", main);
		Add<UILabel> (coins);
		Add<CoinLabels> (coins);
		// These buttons send to ScenesManager, where SceneChange lives.
		Message ("ShopButton", main, scenesManager, "Shop");
		Message ("PickSceneButton", main, scenesManager, "Pick");
		// The opening ball is a solid 1 by 1 box at x 1.5 with its animation off, and its Opening
		// script points at MainScene.
		GameObject ball = Make ("Ball", playScene);
		ball.transform.position = new Vector3 (1.5f, 0, 0);
		Box (ball, 1, 1, false);
		Add<Rigidbody2D> (ball);
		Add<SpriteRenderer> (ball);
		Animate (ball, "ball_", 4).enabled = false;
		Add<Opening> (ball).Test = main;
		// BallStop is only a solid box tagged Ball.
		Box (Make ("BallStop", playScene, "Ball"), 1, 1, false);

		// The restart scene.
		GameObject restartScene = Make ("ReStartScene", active: false);
		// The restart scene shares ScoreUI and RotationUI with the play scene, and Retry's
		// StartScenes gets the same four scene fields that MenuButton gets.
		ScoreSet scoreSet = Add<ScoreSet> (Make ("ScoreSet", restartScene));
		scoreSet.Score = scoreUI;
		GameObject best = Make ("BestScore", restartScene);
		Add<UILabel> (best);
		Add<BestScore> (best);
		GameObject retry = Button ("Retry", restartScene);
		Add<AudioSource> (retry);
		StartScenes startScenes = Add<StartScenes> (retry);
		startScenes.MainScenes = restartScene;
		startScenes.RotationUI = rotation;
		startScenes.ScoreUI = scoreUI;
		startScenes.GameStartToPlay = new GameObject[0];
		// Home goes back through SceneChange's PlayStart, as ShopHome and PickMain do.
		Message ("Home", restartScene, scenesManager, "PlayStart");
		Add<AdmobTest> (Button ("Reward", restartScene));

		// The shop: a row of the 16 characters, 300 apart, under a fixed reader.
		GameObject shopScene = Make ("ShopScene", active: false);
		Add<ShopPos> (shopScene).ShopbannerPos = new GameObject[0];
		GameObject row = Make ("ShopRow", shopScene);
		Add<ShopCharacter> (row);
		// With 300 between centres and 100-wide boxes, at most one character box can overlap the
		// 100-wide SetCharacter box at a time.
		for (int i = 0; i < 16; i++) {
			GameObject character = Make ("ShopCharacter" + i, row, "Character");
			character.transform.localPosition = new Vector3 (300 * i, 0, 0);
			Box (character, 100, 100, true);
		}
		GameObject setCharacter = Make ("SetCharacter", shopScene);
		Box (setCharacter, 100, 100, true);
		Add<Rigidbody2D> (setCharacter);
		// The reader shows its number on ShopNumber and holds PickButton, whose sprite swaps
		// between pick and picked.
		SetCharacter reader = Add<SetCharacter> (setCharacter);
		reader.m_Label = Add<UILabel> (Make ("ShopNumber", shopScene));
		GameObject pickButton = Button ("PickButton", shopScene);
		Add<UISprite> (pickButton);
		Add<PickTest> (pickButton).PickAndNull = new [] { new Sprite ("pick"), new Sprite ("picked") };
		reader.buttons = new [] { pickButton };
		Message ("BuyButton", shopScene, setCharacter, "BuyCharacter");
		Message ("ShopHome", shopScene, scenesManager, "PlayStart");

		// The draw.
		GameObject pickScene = Make ("PickScene", active: false);
		Add<PickToCoin> (pickScene);
		GameObject pick = Make ("PickCharacter", pickScene);
		PcikCharacter draw = Add<PcikCharacter> (pick);
		draw.ScoreUI = scoreUI;
		draw.PickLight = spotLight;
		GameObject result = Make ("DrawResult", pickScene, active: false);
		PickUpCharacter shown = Add<PickUpCharacter> (result);
		Add<UISprite> (result);
		shown.m_sprite = characters;
		GameObject isNew = Make ("New", result, active: false);
		Add<UILabel> (isNew).text = "New";
		Add<RepectCheck> (isNew);
		GameObject owned = Make ("Owned", result, active: false);
		Add<UILabel> (owned);
		Add<RepectTrue> (owned);
		shown.Result = new [] { isNew, owned };
		GameObject coinCheck = Button ("CoinCheck", pickScene, false);
		Add<Pick_ETC> (coinCheck).test = Make ("NeedCoins", coinCheck, active: false);
		// All four of these start inactive, in this order: the draw button, the result, the coin
		// check and the way back.
		draw.Buttons = new [] {
			Message ("DrawButton", pickScene, pick, "PickUp", false), result, coinCheck,
			Message ("PickMain", pickScene, scenesManager, "PlayStart", false)
		};
		Add<Pick_Up_A> (Make ("PickA", pickScene)).test = Make ("DrawReady", pickScene, active: false);
		GameObject pickStart = Button ("PickStart", pickScene);
		PickCButton start = Add<PickCButton> (pickStart);
		// PickStart gets the same four scene fields as Retry's StartScenes, pointed at this scene.
		start.GoShop_PickObj = Make ("GoShopPick", pickScene, active: false);
		start.MainScenes = pickScene;
		start.RotationUI = rotation;
		start.ScoreUI = scoreUI;
		start.GameStartToPlay = new GameObject[0];

		// The scenes go in this order: play, restart, shop, draw.
		change.ScenesList = new [] { playScene, restartScene, shopScene, pickScene };
		change.Rotation = rotation;
		change.Score = scoreUI;
		change.StateInfo = stateInfo;
		change.Toturial = tutorial;

		// Only these seven roots go live here; the Player, the four scenes and the other roots
		// stay off.
		foreach (GameObject root in new [] { playerManager, soundManager, admob, scenesManager, cam, mapObject, logo })
			root.active = true;
	}

	/// <summary>
	/// Returns the new component so a field can be set in the same expression.
	/// </summary>
	static T Add<T> (GameObject go) where T : Component, new() => go.AddComponent<T> ();

	/// <summary>
	/// The parent is set before the tag and the active flag. A child left active under an inactive
	/// root stays out of the live tree until that root is switched on.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		if (tag != null)
			go.tag = tag;
		go.active = active;
		return go;
	}

	static void Box (GameObject go, float width, float height, bool trigger)
	{
		BoxCollider2D box = Add<BoxCollider2D> (go);
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
	}

	// An original for Instantiate, outside the scene; a box when it has a size.
	static GameObject Prefab (string name, float width, float height, bool trigger)
	{
		// Host.Prefab drops the object from the roots that RunFrame walks, so its scripts get no
		// Start or Update and show never lists it. A width of 0 means no box.
		GameObject go = Host.Prefab (Make (name));
		if (width > 0)
			Box (go, width, height, trigger);
		return go;
	}

	// A trap of `size` tiles: its script, a box trigger a little inside them (a turning trap stays off
	// the next tile), a sprite and a sound source.
	static GameObject Trap<T> (string name, int size) where T : Component, new()
	{
		// The box is size - 0.2 on each side: 0.8 for one tile, 2.8 for three.
		GameObject go = Prefab (name, size - 0.2f, size - 0.2f, true);
		Add<SpriteRenderer> (go).sprite = new Sprite (name);
		Add<AudioSource> (go);
		Add<T> (go);
		return go;
	}

	/// <summary>
	/// Names the frames prefix0 upward at 8 a second and shows the first, using the SpriteRenderer
	/// that has to be on the object already.
	/// </summary>
	static Animator Animate (GameObject go, string prefix, int count)
	{
		Animator animator = Add<Animator> (go);
		animator.frames = new Sprite[count];
		for (int i = 0; i < count; i++)
			animator.frames [i] = new Sprite (prefix + i);
		animator.frameRate = 8;
		go.GetComponent<SpriteRenderer> ().sprite = animator.frames [0];
		return animator;
	}

	static GameObject Riser (string name, GameObject trap, float y)
	{
		GameObject go = Make (name, trap, active: false);
		go.transform.localPosition = new Vector3 (0, y, 0);
		Box (go, 3, 1, true);
		Add<RiseCollider> (go);
		return go;
	}

	// A tappable NGUI button: its 3D box takes the clicks.
	static GameObject Button (string name, GameObject parent, bool active = true)
	{
		GameObject go = Make (name, parent, active: active);
		Add<BoxCollider> (go);
		return go;
	}

	static GameObject Message (string name, GameObject parent, GameObject target, string method, bool active = true)
	{
		// The button forwards each OnClick to target as the named method, through ButtonMessage.
		GameObject go = Button (name, parent, active);
		ButtonMessage message = Add<ButtonMessage> (go);
		message.target = target;
		message.method = method;
		return go;
	}
}
