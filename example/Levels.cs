// The host's part: the loading and game levels, built in code from the real src/ classes as their scenes
// would hold them, with every public field that a script reads filled in.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every object is made through Make, so each one lands in `named` and can be looked up by name.
/// The order of creation is also the order of the objects in the level, which the existing comments
/// rely on for which scripts start first.
/// </summary>
public static class Levels
{
	// Ground top at y = 0; the bowler's hand at x = 6, the batter at x = -6; the menus above the field.
	public static readonly Vector3 handAt = new Vector3(6, 1), batterAt = new Vector3(-6, 0),
		playAt = new Vector3(0, 20), tumblerAt = new Vector3(0, 30), barAt = new Vector3(0, 40);

	/// <summary>
	/// Loading sets this to null and Game sets it last, so Program's press commands and Status can
	/// tell whether the game level has been built.
	/// </summary>
	public static gameMasterController gmc;
	public static customiseManager customise;
	public static unlockManager unlock;
	public static gamePlay batter;
	public static GameObject ball;
	public static audioTheme theme;
	/// <summary>
	/// Holds every Label of the current game level, in creation order; Status prints the active
	/// ones.
	/// </summary>
	public static readonly List<Text> texts = new List<Text>();
	/// <summary>
	/// Filled by Make. A later Make with the same name replaces the entry, so Find returns the
	/// object made last under that name.
	/// </summary>
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	/// <summary>
	/// Maps each button's object to the localPosition it was made at, which is its resting place;
	/// Showing measures against it.
	/// </summary>
	static readonly Dictionary<GameObject, Vector3> shownAt = new Dictionary<GameObject, Vector3>();

	/// <summary>
	/// Must run before SceneManager.Load, which looks the builder up by this name.
	/// </summary>
	public static void Register()
	{
		SceneManager.Register("loading", Loading);
		SceneManager.Register("game", Game);
	}

	static void Loading()
	{
		// With no controller, Program refuses press commands and Status skips the game-only
		// objects.
		gmc = null;
		var screen = Make("loading screen", 0, 0);
		screen.AddComponent<Renderer>();
		screen.AddComponent<loadingScreen>().levelName = "game";
		var music = Make("theme", 0, 0);
		theme = music.AddComponent<audioTheme>();
		theme.u = music.AddComponent<AudioSource>();
		theme.max = 1;
	}

	static void Game()
	{
		// Loading a level removes its old objects, but these static collections would still hold
		// them. A removed object with no parent still counts as activeInHierarchy, so Status would
		// print stale texts without this clearing.
		texts.Clear();
		named.Clear();
		shownAt.Clear();
		// Solid, 100 wide and 1 tall, centred at y = -0.5, so its top is y = 0. The world trigger
		// spans x from -15 to 15 and y from -2 to 12. The miss trigger spans x from -8.5 to -7.5,
		// behind the batter at -6.
		Box(Make("ground", 0, -0.5f, tag: "ground"), 100, 1, false);
		var world = Make("world", 0, 5, tag: "world");
		Box(world, 30, 14, true);
		Box(Make("miss", -8, 3, tag: "miss"), 1, 6, true);

		var game = Make("game", batterAt.x, batterAt.y);
		game.AddComponent<Animator>();
		batter = game.AddComponent<gamePlay>();
		batter.audioSwing = game.AddComponent<AudioSource>();
		batter.audioHit = game.AddComponent<AudioSource>();
		batter.audioSix = game.AddComponent<AudioSource>();
		// The hit zone covers the batter's reach; the six zone is its front edge, swept one frame later.
		batter.hitBox = Box(Make("hitBox", 0, 1.5f, game, "hit", false), 1.2f, 3, true).gameObject;
		batter.sixBox = Box(Make("sixBox", 0.65f, 1.5f, game, "six", false), 0.5f, 3, true).gameObject;

		// The ball starts at the hand, (6, 1). In the physics stub a force adds force × 0.02 ÷
		// 0.025 to the velocity, so the small mass makes small forces fast.
		ball = Make("ball", handAt.x, handAt.y);
		var body = ball.AddComponent<Rigidbody2D>();
		body.mass = 0.025f;
		// Solid rather than a trigger, so the ball enters the trigger zones but bounces off the
		// ground.
		Box(ball, 0.2f, 0.2f, false);
		var ballScript = ball.AddComponent<ballBehaviour>();
		ballScript.audioCrowd = ball.AddComponent<AudioSource>();
		ballScript.audioGround = ball.AddComponent<AudioSource>();
		// Local y of -1 under a ball at y = 1 puts the shadow on the ground top.
		Make("shadow", 0, -handAt.y, ball).AddComponent<shadowController>();
		batter.ball = ball;
		batter.ballCtrl = Make("ballCtrl", handAt.x, handAt.y);
		batter.ballCtrl.AddComponent<ballController>().ball = ball;
		batter.bowler = Make("bowler", handAt.x + 0.5f, 0);
		batter.bowler.AddComponent<Animator>();
		batter.world = world;
		batter.FXHit = Make("FXHit", batterAt.x, 1).AddComponent<ParticleSystem>();
		batter.FXSix = Make("FXSix", batterAt.x, 1).AddComponent<ParticleSystem>();
		// Both labels start inactive at (-6, 3), above the batter.
		batter.addScore1 = AddScore("+1");
		batter.addScore6 = AddScore("+6");
		// Set along y = 14, above the world box's top at y = 12; none has a parent, so these are
		// world positions.
		var hud = new[] { Label("score text", 0, 14), Label("best text", -5, 14), Label("coins text", 5, 14), Label("time text", 10, 14) };
		hud[0].gameObject.AddComponent<uiCurrentScore>().tm = hud[0];
		hud[1].gameObject.AddComponent<uiBestScore>().tm = hud[1];
		hud[2].gameObject.AddComponent<uiCoins>().tm = hud[2];
		hud[3].gameObject.AddComponent<uiTime>().tm = hud[3];

		// Started before the controller, so it hides itself before the controller first shows it.
		var results = Make("results", 0, 16);
		results.AddComponent<resultsDisplay>();
		var logo = Make("logo", 0, 16);
		// Children of results, so hiding results hides them too.
		var newBest = Make("new best", 0, 17, results);
		var best = Make("best", 0, 17, results);
		var black = Make("black", 0, 0, active: false);
		black.AddComponent<fadeIn>();
		var buy = Make("buy character", 8, 20);

		// Started before the controller too, so that its first showMenu finds them set up.
		var play = Button("play", "menu", playAt.x, playAt.y).gameObject;
		play.AddComponent<buttonPlay>();
		Box(play, 4, 2, true);
		Button("customise", "menu", -6, 20);
		Button("social", "menu", 6, 20);
		Button("leaderboard", "social", -4, 25).gameObject.AddComponent<buttonLeaderboard>();
		Button("achievements", "social", 0, 25).gameObject.AddComponent<buttonAchievements>();
		Button("url", "social", 4, 25).gameObject.AddComponent<buttonURL>().URL = "https://example.com/";

		// Children of this screen take local coordinates, so select sits at world (-3, 36).
		var customiseScreen = Make("customise screen", barAt.x, barAt.y, active: false);
		Button("select", "customise", -3, -4, customiseScreen.transform);
		Button("customise close", "customise", 3, -4, customiseScreen.transform);
		var manager = Make("customise manager", 0, 0, customiseScreen);
		Box(manager, 40, 4, true);
		customise = manager.AddComponent<customiseManager>();
		customise.bar = Make("bar", 0, 0, manager);
		// Character i sits at local x = 3i, so they run from 0 to 27 along the bar. The first
		// eight are always unlocked; 8 and 9 are not.
		for (int i = 0; i < 10; i++)
		{
			var option = Make("character " + i, 3 * i, 0, customise.bar).AddComponent<customiseBehaviour>();
			option.number = i;
			option.alwaysUnlocked = i < 8;
			option.myLock = Make("lock", 0, 0, option.gameObject);
		}
		customise.selectIcon = Make("select icon", 0, 2, customiseScreen);
		customise.winFX = Make("win FX", 0, 0, customiseScreen);
		customise.winFX.AddComponent<ParticleSystem>();
		customise.game = game;

		// The 6 by 6 trigger is what a tap at tumblerAt lands on.
		var unlockScreen = Make("unlock screen", tumblerAt.x, tumblerAt.y, active: false);
		Box(unlockScreen, 6, 6, true);
		unlock = unlockScreen.AddComponent<unlockManager>();
		unlock.tumbler = Make("tumbler", 0, 0, unlockScreen);
		unlock.anim = unlock.tumbler.AddComponent<Animator>();
		unlock.tumbler.AddComponent<tumblerAudio>().audioTick = unlock.tumbler.AddComponent<AudioSource>();
		unlock.closeButton = Button("unlock close", "charunlock", 0, -4, unlockScreen.transform).gameObject;
		unlock.ctmMngr = customise;
		Make("lose", 0, 0).AddComponent<buttonlose>();
		var ads = Make("simpleAds", 0, 0);
		ads.AddComponent<Ads.AdStandIn>();
		// Taken out of the level, the ads object never starts or updates. It only serves as the
		// template that gmc.simpleAds refers to; each Instantiate copy starts and prints "ad
		// shown".
		Engine.Prefab(ads);

		// Made last, so the controller starts after results and the buttons. The MainCamera tag
		// makes it Camera.main. Its fields are all set before any frame runs Start.
		var camera = Make("Main Camera", 0, 5, tag: "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<cameraShake>();
		gmc = camera.AddComponent<gameMasterController>();
		gmc.customiseScreen = customiseScreen;
		gmc.charunlockScreen = unlockScreen;
		gmc.resultsDisplay = results;
		gmc.logo = logo;
		gmc.nhsDisplay = newBest;
		gmc.bestScoreDisplay = best;
		gmc.game = game;
		gmc.uiBuyCharacter = buy;
		gmc.customiseMngr = manager;
		gmc.black = black;
		gmc.simpleAds = ads;
	}

	/// <summary>
	/// Parenting comes before localPosition, so x and y are relative to the parent. A new object is
	/// already active, so SetActive only acts when active is false, before anything has started.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var o = named[name] = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Throws for a name that was never made.
	/// </summary>
	public static GameObject Find(string name) => named[name];

	/// <summary>
	/// The size is in world units and centred on the object. Trigger boxes only report enter and
	/// exit; solid ones push bodies out.
	/// </summary>
	static BoxCollider2D Box(GameObject o, float width, float height, bool trigger)
	{
		var box = o.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A button that waits below its place, shrunk, until it is shown.</summary>
	static buttonGeneric Button(string name, string tag, float x, float y, Transform parent = null)
	{
		var o = Make(name, x, y, parent?.gameObject, tag);
		var button = o.AddComponent<buttonGeneric>();
		button.offsetTransform = new Vector3(0, -10);
		button.offsetScale = new Vector3(0, 0);
		// Buttons sharing a tag appear one after another. For example, leaderboard, achievements
		// and url, all tagged social, get delays of 0, 0.1 and 0.2.
		button.offsetDelay = 0.1f * shownAt.Count(p => p.Key.tag == tag);
		shownAt[o] = o.transform.localPosition;
		return button;
	}

	/// <summary>
	/// Each label joins `texts`, which is what makes it visible to Status.
	/// </summary>
	static Text Label(string name, float x, float y, bool active = true)
	{
		var text = Make(name, x, y, active: active).AddComponent<Text>();
		texts.Add(text);
		return text;
	}

	static GameObject AddScore(string text)
	{
		var label = Label(text, batterAt.x, 3, false);
		label.text = text;
		label.gameObject.AddComponent<uiAddScore>().tm = label;
		return label.gameObject;
	}

	/// <summary>Whether the buttons with this tag stand at their shown places.</summary>
	public static bool Showing(string tag) =>
		shownAt.Any(p => p.Key.tag == tag && p.Key.activeInHierarchy && Dist(p.Key.transform.localPosition, p.Value) < 0.5f);

	/// <summary>
	/// Sums the x and y gaps, ignoring z: an offset of 0.3 by 0.1 gives 0.4, which is under
	/// Showing's 0.5. Showing counts a tag as shown when any single active button of that tag is
	/// that close.
	/// </summary>
	static float Dist(Vector3 a, Vector3 b) => Mathf.Abs(a.x - b.x) + Mathf.Abs(a.y - b.y);
}
