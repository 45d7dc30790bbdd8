// The scenes that Unity would load from the project's scene files (SCENES.md): each holds only the
// objects that the scripts look up, tag, hit or are attached to, with the inspector values they
// read, made in the order that Awake runs in. Art is not here: a sprite is a name.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static bool mobile; // the levels' setUpForMobile, as on a phone
	public static bool deviceCannotUseGooglePlay; // the sign-in's _deviceCannotUseGooglePlay

	/// <summary>
	/// Layer numbers; masks are built from them, so 1 &lt;&lt; Ground is 256 and 1 &lt;&lt; Enemy
	/// is 512.
	/// </summary>
	const int Ground = 8, Enemy = 9;

	public static void Register()
	{
		// Each entry is a builder that Engine.Load runs; it only makes objects and sets fields,
		// and Awake comes after the whole scene is built, in the order the objects were made.
		Engine.scenes["Splash"] = () =>
		{
			Camera();
			Make("CustomSplash").AddComponent<CustomSplash>();
		};
		Engine.scenes["GooglePlaySignIn"] = () =>
		{
			Camera();
			Make("Initalization").AddComponent<Initalization>();
			// Serialize writes the private inspector field; if HandleGooglePlaySignIn has no such
			// field, nothing is set.
			Serialize(Make("HandleGooglePlaySignIn").AddComponent<HandleGooglePlaySignIn>(), "_deviceCannotUseGooglePlay", deviceCannotUseGooglePlay);
		};
		Engine.scenes["TitleScreen"] = () =>
		{
			Camera().AddComponent<GoogleMobileAdsScript>();
			// Buttons stack down the centre, one unit apart, from y 1 to y -2.
			Button<StartGame>("StartGame", 1f);
			Button<Help>("Help", 0f);
			Button<QuitGameButton>("QuitGameButton", -1f);
			Button<GooglPlayUIButton>("GooglPlayUIButton", -2f);
			GameObject keys = Make("BackEscape");
			keys.AddComponent<BackEscape>();
			keys.AddComponent<ReaperMenu>();
		};
		Engine.scenes["Instructions"] = () =>
		{
			Camera().AddComponent<GoogleMobileAdsScriptDoNotShow>();
			Make("ReaperAttacker", -2f, 0f).AddComponent<Animator>();
			Make("AttackGFXTarget", -1f, 0f).AddComponent<SpriteRenderer>().sprite = new Sprite("Attack");
			Button<PracticeAttack>("PracticeAttack", -2f);
			Make("ReaperGUI").AddComponent<ReaperGUI>();
			Button<ToTitleScreen>("ToTitleScreen", -3f);
			Make("BackForMenu").AddComponent<BackForMenu>();
		};
		Engine.scenes["GooglePlayUI"] = () =>
		{
			Camera();
			Button<GooglePlayReaperAchievements>("GooglePlayReaperAchievements", 1f);
			Button<GooglePlayReaperLeaderBoards>("GooglePlayReaperLeaderBoards", 0f);
			Button<ToTitleScreen>("ToTitleScreen", -1f);
			Make("BackForMenu").AddComponent<BackForMenu>();
		};
		Engine.scenes["WorldMap"] = WorldMap;
		for (int level = 1; level <= 3; level++)
		{
			// The copy gives each lambda its own level; capturing the loop variable itself would
			// leave all three seeing 4 once the loop ends.
			int number = level;
			Engine.scenes["Level" + number] = () => Level(number);
		}
		Engine.scenes["GameOver"] = () =>
		{
			// Set before Awake runs, as an inspector value would be.
			Make("GameOver").AddComponent<GameOver>().adOnDeath = true;
			Camera().AddComponent<GoogleMobileAdsGameOverScript>();
		};
		Engine.scenes["EndOfGame"] = () =>
		{
			Camera().AddComponent<GoogleMobileAdsScript>();
			Make("UpdateLeaderBoard").AddComponent<UpdateLeaderBoard>();
			Make("PostingScore", 0f, 2f).AddComponent<GUIText>();
			// Button returns the object, so the script is fetched to set its inspector values.
			PostScore post = Button<PostScore>("PostScore", 0f).GetComponent<PostScore>();
			post.colorSpeed = 0.5f;
			post.leaderboardID = "LEADERBOARD_FASTEST_TIME_ID";
			Button<ToTitleScreen>("ToTitleScreen", -1f);
			Make("BackForMenu").AddComponent<BackForMenu>();
		};
	}

	static void WorldMap()
	{
		Camera().AddComponent<GoogleMobileAdsScript>();
		Make("MasterScript").AddComponent<PlayerMapMovement>();
		// The marker starts on Level1Target's spot (-4, -2) and is tagged Player.
		GameObject marker = Make("MapReaper", -4f, -2f, "Player");
		marker.AddComponent<Animator>();
		Box(marker, 0.5f, 0.5f, false);
		MapNode<Level1MapDot>("Level1Target", "Level1Label", -4f, -2f);
		MapNode<Level2MapDot>("Level2Target", "Level2Label", -1f, 1f);
		MapNode<Level3MapDot>("Level3Target", "Level3Label", 2f, -1f);
		MapNode<EndGameMapDot>("EndTarget", "EndGameLevelLabel", 5f, 2f);
		for (int level = 1; level <= 3; level++)
		{
			// Path sprites sit at x = 3 × level − 5, so at -2, 1 and 4, and start hidden.
			SpriteRenderer path = Make("Level" + level + "Beaten", level * 3f - 5f, 0f).AddComponent<SpriteRenderer>();
			path.sprite = new Sprite("Path" + level);
			path.enabled = false;
		}
		GameObject help = Make("MapHelpText", 0f, -4f);
		help.AddComponent<GUIText>();
		help.AddComponent<FadeOutMapHelpText>();
		Make("BackForMenu").AddComponent<BackForMenu>();
	}

	static void MapNode<T>(string name, string label, float x, float y) where T : MonoBehaviour, new()
	{
		// A 1 by 1 trigger on the node, and its label one unit above with a colour lerp whose
		// second colour is orange.
		GameObject node = Make(name, x, y);
		Box(node, 1f, 1f, true);
		node.AddComponent<T>();
		GameObject labelObject = Make(label, x, y + 1f);
		labelObject.AddComponent<SpriteRenderer>().sprite = new Sprite(label);
		MapButtonColorLerp colorLerp = labelObject.AddComponent<MapButtonColorLerp>();
		colorLerp.mapLabel = true;
		colorLerp.colorTwo = new Color(1f, 0.5f, 0f, 1f);
	}

	/// <summary>One builder for the three levels, laid out along x: coin, wings, ghost, pit, boss.</summary>
	static void Level(int level)
	{
		// Made first, so its Awake runs before every other script of the level.
		Make("RememberCurrentLevel").AddComponent<RememberCurrentLevel>().currentLevel = level;
		Camera().AddComponent<GoogleMobileAdsScript>();
		GameObject gui = Make("GUI", 0f, 4.5f, "GUI");
		// Health starts at 10 before any script wakes.
		Hud(gui, "HealthSprite", -6f).AddComponent<Animator>().SetInteger("Health", 10);
		Hud(gui, "x0", 5f).AddComponent<Animator>();
		Hud(gui, "0x", 5.5f).AddComponent<Animator>();
		Make("ShowScore").AddComponent<ShowScore>();
		GameObject wings = Icon(gui, "ReaperWings", -4f);
		wings.AddComponent<Animator>();
		wings.AddComponent<WingedDeath>();
		Icon(gui, "JumpPowerUp", -3f);

		GameObject reaper = Make("Reaper", 0f, 0.5f, "Player");
		ReaperController controller = reaper.AddComponent<ReaperController>();
		reaper.AddComponent<AbilityTimers>();
		reaper.AddComponent<Animator>().clipLength = 2f;
		Box(reaper, 0.5f, 1f, false);
		// A circle of radius 0.25 is added beside the 0.5 by 1 box.
		reaper.AddComponent<CircleCollider2D>().radius = 0.25f;
		reaper.AddComponent<Rigidbody2D>().mass = 3f;
		// GroundCheck sits half a unit below the Reaper's centre, at y 0, the top of the ground
		// and rock strips.
		controller.groundCheck = Child(reaper, "GroundCheck", 0f, -0.5f, 0f).transform;
		controller.attackGFXTarget = Child(reaper, "AttackGFXTarget", 0f, 0f, 0f);
		// The attack mask holds only the Enemy layer, where both ghosts are.
		controller.attackGFXTarget.AddComponent<PlayerAttack>().attackLayerMask = 1 << Enemy;
		// CameraTarget carries z -10, the camera's own depth.
		controller.cameraTarget = Child(reaper, "CameraTarget", 0f, 0f, -10f);
		controller.guiTarget = Child(reaper, "GUITarget", 0f, 4f, 0f);
		controller.whatIsGround = 1 << Ground;
		// Each of the six slots gets its own AudioSource on the Reaper.
		controller._audioSource = new AudioSource[6];
		for (int i = 0; i < 6; i++)
		{
			controller._audioSource[i] = reaper.AddComponent<AudioSource>();
		}
		controller.setUpForMobile = mobile;
		controller.flyingForce = 40f;
		Make("BossAttackTarget", 16f, 2f);

		GameObject boss = Make("BOSS:SadGhost", 16f, 0.5f, "Enemy", Enemy);
		Box(boss, 1f, 1f, true);
		GhostBOSS ghostBoss = boss.AddComponent<GhostBOSS>();
		ghostBoss.bossHealth = 3;
		// The fling target is 3 units left of the boss and 1.5 above it.
		ghostBoss.flingPlayerTarget = Make("BossFlingTarget", 13f, 2f);

		if (level == 3)
		{
			// Level 3 has no pit: its ground runs on with no gap.
			Solid("Ground", 11f, -0.5f, 24f, 1f);
		}
		else
		{
			// Ground1 spans x -1 to 9 and Ground2 11 to 23, leaving a gap from 9 to 11 that the 2
			// by 2 pit trigger at x 10 fills below ground level.
			Solid("Ground1", 4f, -0.5f, 10f, 1f);
			Solid("Ground2", 17f, -0.5f, 12f, 1f);
			GameObject pit = Trigger("PitOfDeath", 10f, -2f, 2f);
			pit.AddComponent<PitDeath>();
			pit.AddComponent<LavaDeath>();
		}
		// Pick-ups lie on the first stretch: the coin at x 2, a power-up at x 4 and a secret one
		// 4.5 units above it.
		Trigger("CoinOfTheDead", 2f, 0.5f, 0.5f);
		Trigger("PowerUpOfDeath", 4f, 0.5f, 0.5f);
		Trigger("SecretPowerUpOfDeath", 4f, 5f, 0.5f);
		GameObject ghost = Make("SadGhost", 7f, 0.5f, "Enemy", Enemy);
		Box(ghost, 1f, 1f, true);
		ghost.AddComponent<Ghost>();
		Trigger("LightningFlightDisabler", 4f, 7.5f, 1f);
		Solid("GlowingRocks", -2f, -0.5f, 2f, 1f);
		// The first platform shuttles between x 6.5 and 8; the second starts with its path off and
		// would run back to x 0.
		Platform("MovingPlatform", 6.5f, 8f, true);
		Platform("MovingPlatformNeedsActivated", 2.5f, 0f, false);

		GameObject particles = Make("Particles", 16f, 3f);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<Renderer>();
		particles.AddComponent<ParticleSortingLayer>();
		// BlackScreen starts as fully transparent black.
		SpriteRenderer blackScreen = Make("BlackScreen").AddComponent<SpriteRenderer>();
		blackScreen.sprite = new Sprite("BlackScreen");
		blackScreen.color = new Color(0f, 0f, 0f, 0f);
		// Every level gets Level3Victory, told which level it is in.
		Make("Level3Victory").AddComponent<Level3Victory>().currentLevel = level;
		if (level == 3)
		{
			// Only level 3 has TheEnd, at x 21 on its unbroken ground.
			Trigger("TheEnd", 21f, 0.5f, 1f).AddComponent<TheEnd>();
		}
		Make("ReaperMenu").AddComponent<ReaperMenu>();
	}

	static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged", int layer = 0)
	{
		var obj = new GameObject(name) { tag = tag, layer = layer };
		obj.transform.position = new Vector3(x, y, 0f);
		return obj;
	}

	static GameObject Camera()
	{
		// Make places it at z 0; the camera then moves to z -10.
		GameObject camera = Make("Main Camera", 0f, 0f, "MainCamera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		GameObject child = Make(name);
		// The offset is added in world space before parenting, so the child starts at the parent's
		// position plus (x, y, z).
		child.transform.position = parent.transform.position + new Vector3(x, y, z);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Hud(GameObject gui, string name, float x)
	{
		return Child(gui, name, x, 0f, 0f);
	}

	static GameObject Icon(GameObject gui, string name, float x)
	{
		GameObject icon = Hud(gui, name, x);
		icon.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		icon.AddComponent<FlashingGameObject>();
		return icon;
	}

	/// <summary>Every button has a SpriteRenderer with two sprites (normal, pressed) and a BoxCollider2D.</summary>
	static GameObject Button<T>(string name, float y) where T : MonoBehaviour, new()
	{
		GameObject button = Make(name, 0f, y);
		// Each button's sprites are its name and its name plus "Pressed", normal first.
		Sprite[] sprites = { new Sprite(name), new Sprite(name + "Pressed") };
		button.AddComponent<SpriteRenderer>().sprite = sprites[0];
		// A solid 3 by 0.8 box; the pointer itself finds the button by name.
		Box(button, 3f, 0.8f, false);
		Serialize(button.AddComponent<T>(), "_sprites", sprites);
		return button;
	}

	/// <summary>Sets a private [SerializeField] field, as Unity's loader does, where the script has it.</summary>
	static void Serialize(MonoBehaviour script, string field, object value)
	{
		// With these flags GetField finds no private field declared on a base class; a null result
		// skips the write.
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(script, value);
	}

	static void Box(GameObject obj, float width, float height, bool trigger)
	{
		BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static GameObject Trigger(string name, float x, float y, float size)
	{
		GameObject obj = Make(name, x, y);
		Box(obj, size, size, true);
		return obj;
	}

	static void Solid(string name, float x, float y, float width, float height)
	{
		// Every Solid is on the Ground layer, which whatIsGround tests.
		Box(Make(name, x, y, "Untagged", Ground), width, height, false);
	}

	/// <summary>A platform at (x, 3.5) with a solid top on Ground and a trigger, and a path to (endX, 3.5) and back.</summary>
	static void Platform(string tag, float x, float endX, bool moving)
	{
		// The tag is also the name.
		GameObject platform = Make(tag, x, 3.5f, tag, Ground);
		Box(platform, 2f, 0.5f, false);
		// The same 2 by 0.5 box twice: a solid one to stand on and a trigger.
		Box(platform, 2f, 0.5f, true);
		FollowPath path = platform.AddComponent<FollowPath>();
		// The path's first point is the platform's own start, so it runs out to endX and back.
		path.points = new[] { Make(tag + "Start", x, 3.5f).transform, Make(tag + "End", endX, 3.5f).transform };
		// Engine skips Update on a disabled script, so this platform stays put until enabled.
		path.enabled = moving;
	}
}
