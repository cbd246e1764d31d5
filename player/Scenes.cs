// The console host's scenes, in build order: each builder makes the objects that the editor's scene
// would hold, under the names the scripts look up, with the game's scripts and their fields set.
// Sizes are design sizes; the scripts scale them. Clips, sprites and textures are blank placeholders.
using UnityEngine;

/// <summary>
/// Scenes are registered in build order, so a scene's index is its place here: splash 0, title 1,
/// intro 2, lvl01 to lvl11 at 3 to 13, then outTower, ending, credits and demoEnding at 14 to 17.
/// </summary>
static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("splash", Splash);
		Engine.AddScene("title", Title);
		Engine.AddScene("intro", () => Story<Introduction>("GUIStory"));
		for (int n = 1; n <= 11; n++)
		{
			// The for variable is a single variable shared by all iterations, so each lambda needs
			// its own copy; capturing n directly would make every level builder see 12.
			int lvl = n;
			// The "00" format pads to two digits, giving lvl01 up to lvl11.
			Engine.AddScene("lvl" + lvl.ToString("00"), () => Level(lvl));
		}
		Engine.AddScene("outTower", Outside);
		Engine.AddScene("ending", () => Story<Ending>("GUIStory"));
		Engine.AddScene("credits", () => Story<Credits>("GUICredits"));
		Engine.AddScene("demoEnding", () => Story<DemoEnding>("GUIStory"));
	}

	static void Splash()
	{
		Common();
		Tex("GUILogo", null, 64, 64);
		Obj("SplashScreen").AddComponent<SplashScreen>().eyeOpen = new Texture { name = "eyeOpen" };
	}

	static void Title()
	{
		Common();
		Obj("TitleScreen").AddComponent<TitleScreen>();
		GameObject options = Obj("GUIOptions");
		Tex("GUIContinue", options, 40, 12);
		Tex("GUINew", options, 40, 12);
		Txt("GUIContinueTxt", options, 8);
		Txt("GUINewGameTxt", options, 8);
		GameObject title = Obj("GUITitle");
		Tex("GUIGameTitle", title, 80, 30);
		Tex("GUITowerText", title, 60, 10);
		Tex("GUISettings", null, 12, 12);
		Txt("GUIAbout", null, 6).text = "v1.0";
		Placed("cloud1B", -4f, 3f);
		Placed("cloud2B", 0f, 3.5f);
		Placed("cloud3B", 4f, 3f);
		// playOnAwake makes Load start this music once Awake has run on the scene's new objects.
		Music(Obj("bgMusic"), "titleMusic").playOnAwake = true;
		Music(Obj("InsideMusic"), "insideMusic").gameObject.AddComponent<InsideMusic>();
		Obj("Utils").AddComponent<Utils>();
		Menu(Obj("SettingsMenu").AddComponent<SettingsMenu>().gameObject, "GUIMnuBg", "GUILanguage", "GUIMusic", "GUISound", "GUIBack");
		// isDemo is set from the command line before any scene loads, so the label appears only
		// when the host was started with --demo.
		if (WigoGame.isDemo)
		{
			Txt("DemoLabel", null, 6).gameObject.AddComponent<DemoLabel>();
		}
	}

	static void Story<T>(string label) where T : MonoBehaviour, new()
	{
		Common();
		GameObject gui = Obj("GUI");
		Txt(label, gui, 9);
		Tex("GUIArrow", gui, 8, 8);
		// The behaviour's object takes the type's name, so the ending scene holds an object named
		// Ending.
		Obj(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>
	/// The player starts at (0, 0) facing east with the book east of them. Odd levels have their exit
	/// at (6.4, 4), even ones at (-6.4, -4); the way back down stands in the opposite corner.
	/// </summary>
	static void Level(int n)
	{
		Common();
		// Fields set here are in place before Awake, since Load runs Awake only after the builder
		// returns.
		Obj("Scene1").AddComponent<Scene1>().currentLvl = n;
		Txt("TitleText", null, 12).gameObject.AddComponent<TitleText>();
		Music(Obj("InsideMusic"), "insideMusic").gameObject.AddComponent<InsideMusic>();
		Obj("Utils").AddComponent<Utils>().inGame = true;
		Player();
		// Trigger overlaps are reported only for pairs with a trigger and at least one body. Items
		// have neither, so this probe, with its body and small trigger circle, is what meets them.
		GameObject probe = Obj("WRef");
		probe.AddComponent<WRef>();
		probe.AddComponent<Rigidbody2D>();
		CircleCollider2D reach = probe.AddComponent<CircleCollider2D>();
		reach.radius = 0.1f;
		reach.isTrigger = true;

		GameObject controls = Obj("GUIControls");
		controls.AddComponent<GUIControls>();
		foreach (string arrow in new[] { "aU", "aD", "aR", "aL" }) Tex(arrow, controls, 14, 14);
		Tex("actionButton", controls, 20, 20);
		MainTextGroup();
		GameObject msg = Obj("MsgText");
		msg.AddComponent<MsgText>();
		Tex("msgBg", msg, 150, 22);
		Tex("msgArrow", msg, 8, 8);
		Txt("msgText", msg, 7);
		Menu(Obj("PauseMenu").AddComponent<PauseMenu>().gameObject, "mnuBg", "mnuContinue", "mnuRetry", "mnuBooks", "mnuQuit");
		GameObject books = Obj("BooksMenu");
		books.AddComponent<BooksMenu>();
		Tex("booksBg", books, 100, 80);
		Txt("booksText", books, 7);

		// Example: level 3 puts the exit at (6.4, 4) and the way down at (-6.4, -4); level 4 swaps
		// the two corners.
		float side = n % 2 == 1 ? 1f : -1f;
		GameObject exit = Trigger(Placed("exit", 6.4f * side, 4f * side));
		exit.AddComponent<Animator>();
		NextLvl next = exit.AddComponent<NextLvl>();
		// Only the last level's exit gets a sound source of its own.
		if (n == 11) exit.AddComponent<AudioSource>().clip = new AudioClip { name = "warp" };
		next.wigoCamera = Obj("wigoCamera", exit).AddComponent<Camera>();
		next.exitCamera = Obj("exitCamera", exit).AddComponent<Camera>();
		// The exit camera starts on the exit and disabled, so screen lists it only once a script
		// turns it on.
		next.exitCamera.transform.position = exit.transform.position;
		next.exitCamera.enabled = false;
		next.exitCamera.gameObject.AddComponent<CameraShake>();
		// Level 1 has no way down.
		if (n > 1) Trigger(Placed("down", -6.4f * side, -4f * side, "stairs")).AddComponent<PrevLvl>();

		// The book's message id is the level number, which matches book texts 1 to 11.
		Item<InteractMsg>("book", 1.2f, 0f).idMessage = n;
		ObjListener listener = Obj("ObjListener").AddComponent<ObjListener>();
		// In level 1 the switch moves to (1.2, -2) because the piano takes (-1.2, 0) there.
		Turner turner = Item<Turner>("switch", n == 1 ? 1.2f : -1.2f, n == 1 ? -2f : 0f);
		turner.on = new Sprite { name = "switchOn" };
		turner.off = new Sprite { name = "switchOff" };
		listener.turners = new[] { turner };
		if (n == 1)
		{
			TurnerAnim lever = Item<TurnerAnim>("lever", -1.2f, -2f);
			lever.gameObject.AddComponent<Animator>();
			listener.turnerAnims = new[] { lever };
			Item<Piano>("piano", -1.2f, 0f).gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "piano" };
			GameObject poe = Placed("poe", -4f, 2f).gameObject;
			poe.AddComponent<Poe>();
			poe.AddComponent<Rigidbody2D>();
		}
		if (n == 9)
		{
			// The solution string is set only for level 9, the level with the three bells.
			listener.solution = "321";
			Bell("bellStrong", 1.2f, -2f).isStrong = true;
			Bell("bellMiddle", -1.2f, -2f).isMiddle = true;
			Bell("bellWeak", 0f, -3.2f).isWeak = true;
		}
		if (n == 11)
		{
			// These two stand just beyond the exit's corner of level 11.
			Placed("wife1", 7.6f, 4.6f);
			Placed("gurl1", 7.6f, 3.4f);
		}
	}

	static void Outside()
	{
		Common();
		Obj("OutTower").AddComponent<OutTower>();
		Player();
		Placed("fairy1", 2f, 0f);
		MainTextGroup();
	}

	/// <summary>Every scene has these.</summary>
	static void Common()
	{
		// Every builder starts here, so each scene has a WigoGame object and a SoundEffects
		// object.
		Obj("WigoGame").AddComponent<WigoGame>();
		SoundEffects sounds = Obj("SoundEffects").AddComponent<SoundEffects>();
		// Each public AudioClip field of SoundEffects gets a placeholder clip named after the
		// field, so a new clip field needs no change here.
		foreach (System.Reflection.FieldInfo field in typeof(SoundEffects).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(sounds, new AudioClip { name = field.Name });
	}

	static void Player()
	{
		GameObject wigo = Placed("wigo", 0f, 0f).gameObject;
		wigo.AddComponent<Animator>();
		wigo.AddComponent<WigoController>().facingE = true;
		wigo.AddComponent<Rigidbody2D>();
		// The body and the 0.8 box let the player's overlaps with the exit and stairs triggers be
		// reported.
		wigo.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
		wigo.AddComponent<AudioSource>().clip = new AudioClip { name = "action" };
	}

	static void MainTextGroup()
	{
		GameObject main = Obj("MainText");
		main.AddComponent<MainText>();
		Tex("backg", main, 150, 32);
		Tex("arrow", main, 8, 8);
		Txt("title", main, 8);
		Txt("mainText", main, 7);
	}

	/// <summary>A menu's background, then each option's texture and label.</summary>
	static void Menu(GameObject menu, string background, params string[] options)
	{
		// The background is 60 by 80 in design units. Each option gets a 50 by 12 texture and a
		// label named after it with Txt appended, such as mnuRetry and mnuRetryTxt.
		Tex(background, menu, 60, 80);
		foreach (string option in options)
		{
			Tex(option, menu, 50, 12);
			Txt(option + "Txt", menu, 7);
		}
	}

	static RingBell Bell(string name, float x, float y)
	{
		RingBell bell = Item<RingBell>(name, x, y);
		bell.gameObject.AddComponent<Animator>();
		bell.gameObject.AddComponent<AudioSource>();
		bell.aStrong = new AudioClip { name = "bellStrong" };
		bell.aMiddle = new AudioClip { name = "bellMiddle" };
		bell.aWeak = new AudioClip { name = "bellWeak" };
		return bell;
	}

	static T Item<T>(string name, float x, float y) where T : MonoBehaviour, new()
	{
		GameObject item = Placed(name, x, y).gameObject;
		// Items are tagged "Items" and get a solid 1 by 1 box with no body.
		item.tag = "Items";
		item.AddComponent<BoxCollider2D>();
		return item.AddComponent<T>();
	}

	static GameObject Trigger(SpriteRenderer sprite)
	{
		// The trigger goes on the sprite's own object, so the object returned is the one Placed
		// made.
		sprite.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		return sprite.gameObject;
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// Parenting ties lifetimes: Load destroys root objects and their children with them, and a
		// child is listed only while its parents are active.
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GUITexture Tex(string name, GameObject parent, float width, float height)
	{
		GUITexture texture = Obj(name, parent).AddComponent<GUITexture>();
		// The inset starts at the origin with the design size; the scene's scripts scale it and
		// place it.
		texture.pixelInset = new Rect(0f, 0f, width, height);
		// The texture takes the object's name, so screen prints no texture name until a script
		// swaps the texture.
		texture.texture = new Texture { name = name };
		return texture;
	}

	static GUIText Txt(string name, GameObject parent, int fontSize)
	{
		GUIText text = Obj(name, parent).AddComponent<GUIText>();
		text.fontSize = fontSize;
		return text;
	}

	static SpriteRenderer Placed(string name, float x, float y, string sprite = null)
	{
		GameObject go = Obj(name);
		go.transform.position = new Vector3(x, y, 0f);
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		// The sprite is named after the object unless another name is given, as for the way down,
		// which shows as stairs.
		renderer.sprite = new Sprite { name = sprite ?? name };
		return renderer;
	}

	static AudioSource Music(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		// Looping makes the source count as music: it prints play, stop, mute and unmute instead
		// of sound.
		source.loop = true;
		return source;
	}
}
