// The host example: it does the engine's part for the game on the engine stand-in. It builds each
// scene in code when the scene is loaded, runs frames of 1/30 s, and reads typed commands, one a
// line (see the README). Art is blank: textures and clips have a name and a size only.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Length of one frame in seconds, so `Frame` gets 1/30 s of real time and, times
	/// `Time.timeScale`, of game time; "wait 1" works out to 30 frames.
	/// </summary>
	public const float STEP = 1f / 30;

	/// <summary>
	/// Index of the next free grid cell for `Place`; `Build` sets it back to 0, so each scene lays
	/// out its GUI from the first cell.
	/// </summary>
	private static int _cell;

	/// <summary>Each command and its words; those in brackets may be left out.</summary>
	private static readonly string[] Usage = { "click NAME", "key NAME", "wait SECONDS", "touch A B NX NY", "untouch A B", "move NAME VX VY [SPIN]", "load NAME", "login ID", "logout ID", "show" };

	public static void Main()
	{
		// `Run` loads the splash scene first and runs its frames until no further scene load is
		// asked, and only then reads input.
		Run("load splash");
		string line;
		// `ReadLine` returns null at end of input, which ends the host.
		while ((line = System.Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (ArgumentException e)
			{
				// Only argument errors from a bad command are printed and reading goes on; any
				// other exception leaves `Main`.
				System.Console.WriteLine(e.Message);
			}
		}
	}

	/// <summary>Carries out one command, then runs frames until no scene is left to load.</summary>
	public static void Run(string line)
	{
		// The build hook is set on every call, so `Run` also works when called without `Main`,
		// before the first frame loads a scene.
		PlayerLoop.buildScene = Build;
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The usage entry is the one whose first word matches the command; unknown and empty
		// commands find none and fall to the default case.
		string usage = Array.Find(Usage, u => w.Length > 0 && u.Split(' ')[0] == w[0]);
		// The words needed are those of the usage entry, one fewer if it ends in a bracket: "move
		// NAME VX VY [SPIN]" needs four, so "move cat1 1 0" passes and "move cat1 1" throws.
		if (usage != null && w.Length < usage.Split(' ').Length - (usage.EndsWith("]") ? 1 : 0)) throw new ArgumentException("usage: " + usage);
		switch (w.Length == 0 ? "" : w[0])
		{
			case "click":
				// A click needs a `GUIElement` on the named object; the press lands at the centre
				// of its screen rect.
				Rect r = Need(Find(w[1]).GetComponent<GUIElement>(), w[1]).GetScreenRect();
				Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
				Input.mouseDown = true;
				// Down for this frame; the button comes up on the next.
				PlayerLoop.Frame(STEP);
				// The loop at the end of `Run` supplies the frame in which the button comes up.
				break;
			// The key is seen only in the first frame of the closing loop; `Input.EndFrame` clears
			// it.
			case "key": Input.key = w[1]; break;
			// The loop runs `round(seconds / STEP) - 1` frames and the closing loop adds at least
			// one more: "wait 1" gives 29 + 1 = 30 frames, and "wait 0" still runs one.
			case "wait": for (int i = 1; i < Math.Round(Number(w[1]) / STEP); i++) PlayerLoop.Frame(STEP); break;
			// The contact is only recorded here; its Enter messages go out in the next frame whose
			// `deltaTime` is above zero, so they wait while the game is paused.
			case "touch": PlayerLoop.Touch(Collider(w[1]), Collider(w[2]), new Vector3(Number(w[3]), Number(w[4]), 0)); break;
			// Marks the pair's contacts as ending, so the next running frame sends Exit and drops
			// them.
			case "untouch": PlayerLoop.Untouch(Collider(w[1]), Collider(w[2])); break;
			case "move":
				// `Frame` moves a body that is not kinematic by velocity times `deltaTime` each
				// frame, so "move box 3 0" shifts it 0.1 along x per frame.
				Rigidbody body = Need(Find(w[1]).GetComponent<Rigidbody>(), w[1]);
				body.velocity = new Vector3(Number(w[2]), Number(w[3]), 0);
				if (w.Length > 4) body.angularVelocity = new Vector3(0, 0, Number(w[4]));
				break;
			case "load":
				// A level is loaded as the level select loads it, so that the game knows its number.
				if (LevelOf(w[1]) > 0) AllLevelsClass.LoadLevel(LevelOf(w[1]) - 1);
				else Application.LoadLevel(w[1]);
				break;
			// Raises the sign-in event for the given id to whatever subscribed.
			case "login": GameService.LogIn(w[1]); break;
			case "logout": GameService.LogOut(w[1]); break;
			// Returns before the closing loop, so "show" runs no frame and leaves time and input
			// as they were.
			case "show": Show(); return;
			default: throw new ArgumentException("commands: " + string.Join(", ", Usage));
		}
		// Frames keep running while each one ends by loading a scene, so every command but "show"
		// runs at least one frame.
		while (PlayerLoop.Frame(STEP)) { }
	}

	/// <summary>N for the scene "levelN" of a level, else 0.</summary>
	private static int LevelOf(string scene) => scene.StartsWith("level") && int.TryParse(scene.Substring(5), out int n) && n >= 1 && n <= CONST.LEVEL_COUNT ? n : 0;

	/// <summary>
	/// The invariant culture makes "0.5" parse the same on every system locale; text that does not
	/// parse becomes a usage error.
	/// </summary>
	private static float Number(string s) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : throw new ArgumentException("not a number: " + s);

	/// <summary>The object's component that a command needs.</summary>
	private static T Need<T>(T component, string name) where T : Component => component ? component : throw new ArgumentException(name + " has no " + typeof(T).Name);

	/// <summary>The active object of that name.</summary>
	public static GameObject Find(string name)
	{
		// Scans every `Transform` the search returns and takes the first with the name; when
		// several share a name, which one wins depends on that search order.
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (t.gameObject.name == name) return t.gameObject;
		throw new ArgumentException("no active object " + name);
	}

	private static Collider Collider(string name)
	{
		// Inactive children are searched too, so a cat's collider two levels below it is found;
		// the first collider found is used.
		Component[] found = Find(name).GetComponentsInChildren(typeof(Collider), true);
		// With no collider, `Need` gets null and throws "NAME has no Collider".
		return Need(found.Length > 0 ? (Collider)found[0] : null, name);
	}

	private static void Show()
	{
		System.Console.WriteLine("scene: " + Application.loadedLevelName);
		string buttons = "";
		// Each button name is added with a leading space, so the line reads "buttons: a b"; with
		// none it reads "buttons:".
		foreach (GUIClickClass b in UnityEngine.Object.FindObjectsOfType(typeof(GUIClickClass))) buttons += " " + b.gameObject.name;
		System.Console.WriteLine("buttons:" + buttons);
		// Labels with empty text are left out.
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (t.text != "") System.Console.WriteLine(t.gameObject.name + ": " + t.text);
		// What the GUI and the renderer would draw of the level buttons and the doors.
		foreach (LevelButtonClass b in UnityEngine.Object.FindObjectsOfType(typeof(LevelButtonClass)))
			System.Console.WriteLine(b.gameObject.name + ": level " + b.label + (b.selectable ? " open" : " locked") + (b.textureMadal ? ", medal" : ""));
		// A door's state shows as its turn about the y axis in degrees.
		foreach (DoorClass d in UnityEngine.Object.FindObjectsOfType(typeof(DoorClass)))
			System.Console.WriteLine(d.gameObject.name + ": turned " + d.transform.rotation.eulerAngles.y);
		foreach (Rigidbody b in UnityEngine.Object.FindObjectsOfType(typeof(Rigidbody)))
			System.Console.WriteLine(b.gameObject.name + ": at " + Xy(b.transform.position) + ", moving " + Xy(b.velocity));
		// Only GUI textures that have a texture set are printed.
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
			if (t.texture) System.Console.WriteLine(t.gameObject.name + ": texture " + t.texture.name + ", alpha " + Num(t.color.a));
		// Only sources playing at this moment are printed, with their clip name when they have
		// one.
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
			if (a.isPlaying) System.Console.WriteLine("playing: " + a.gameObject.name + (a.clip ? " " + a.clip.name : "") + ", volume " + Num(a.volume));
	}

	/// <summary>
	/// Up to two decimals, with trailing zeros dropped: 0.5 gives "0.5", 1 gives "1", 0.333 gives
	/// "0.33".
	/// </summary>
	private static string Num(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

	private static string Xy(Vector3 v) => "(" + Num(v.x) + ", " + Num(v.y) + ")";

	private static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// Without a parent the object is a root; `Frame` destroys the roots that are not kept when
		// the next scene loads.
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	private static T Add<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>
	/// Example: cell 23 puts the element at x = 0.05 + 3·0.1 = 0.35 and y = 0.05 + 2·0.1 = 0.25;
	/// the row is taken modulo 10, so cell 100 lands where cell 0 did.
	/// </summary>
	private static T Place<T>(T element) where T : GUIElement
	{
		// Each GUI element takes the next cell of a 10 x 10 grid over the screen.
		element.transform.position = new Vector3(0.05f + _cell % 10 * 0.1f, 0.05f + _cell / 10 % 10 * 0.1f, 0);
		_cell++;
		return element;
	}

	private static GUITexture Gui(string name, GameObject parent)
	{
		GUITexture t = Place(Add<GUITexture>(name, parent));
		// A 16-pixel square centred on the element's position.
		t.pixelInset = new Rect(-8, -8, 16, 16);
		return t;
	}

	private static GUIText Text(string name, GameObject parent)
	{
		GUIText t = Place(Add<GUIText>(name, parent));
		t.font = new Font();
		return t;
	}

	/// <summary>A button under a parent of its own, which GameMenuClass.HideButton hides with it.</summary>
	private static T Button<T>(string name, GameObject parent) where T : GUIClickClass, new() => Gui(name, Make(name + "P", parent)).gameObject.AddComponent<T>();

	/// <summary>
	/// A plain clickable button, under its own parent like any other.
	/// </summary>
	private static GUIClickClass Button(string name, GameObject parent) => Button<GUIClickClass>(name, parent);

	/// <summary>
	/// Art is blank: a named 64 x 64 texture with no pixels set.
	/// </summary>
	private static Texture2D Tex(string name) => new Texture2D(64, 64) { name = name };

	private static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// A movable level object as a root: the given script plus collider, audio source, rigidbody
	/// and joint on one object.
	/// </summary>
	private static T Body<T>(string name) where T : Component, new()
	{
		T c = Add<T>(name, null);
		c.gameObject.AddComponent<Collider>();
		c.gameObject.AddComponent<AudioSource>();
		c.gameObject.AddComponent<Rigidbody>();
		c.gameObject.AddComponent<ConfigurableJoint>();
		return c;
	}

	/// <summary>
	/// `Frame` calls this after it has destroyed the old scene's roots and set `loadedLevelName`.
	/// </summary>
	public static void Build(string scene)
	{
		_cell = 0;
		if (scene == "splash")
		{
			AndroidLoader splash = Add<AndroidLoader>("splash", null);
			splash.gameObject.AddComponent<GUITexture>();
			splash._splashTextures = new Texture[] { Tex("splash1"), Tex("splash2") };
			splash.sceneName = "menu";
		}
		else if (scene == "menu") BuildMenu();
		else if (scene == "ldr") Add<LoaderClass>("loader", null);
		else if (scene == "screens") BuildScreens();
		else if (LevelOf(scene) > 0) BuildLevel(LevelOf(scene));
		else System.Console.WriteLine("no scene " + scene);
	}

	/// <summary>
	/// Builds the main menu scene: each screen is a container under "gui" whose buttons the `Menu`
	/// fields point to, and `Menu` shows one container at a time.
	/// </summary>
	private static void BuildMenu()
	{
		Add<Player>("player", null);
		MusicClass music = Add<MusicClass>("music", null);
		music.gameObject.AddComponent<AudioSource>();
		music.menuClip = Clip("menuMusic");
		music.gameClip = Clip("gameMusic");
		music.completeClip = Clip("completeMusic");
		Add<Console>("console", null);
		GameObject gui = Make("gui", null);
		gui.AddComponent<Resizer>();
		Menu menu = Add<Menu>("menu", gui);
		menu.gameObject.AddComponent<AudioSource>();
		menu.aboutURL = "https://example.com/about";
		MainMenu m = menu.mainMenu = new MainMenu();
		m.container = Make("container", gui);
		m.start_game = Button("start_game", m.container);
		m.highscore = Button("highscore", m.container);
		m.options = Button("options", m.container);
		m.about = Button("about", m.container);
		m.aboutContainer = Make("aboutContainer", gui);
		m.linkButton = Button("linkButton", m.aboutContainer);
		m.backButton = Button("backButton", m.aboutContainer);
		m.optionsContainer = Make("optionsContainer", gui);
		m.back2Button = Button("back2Button", m.optionsContainer);
		// Each volume slider gets its knob as a child GUI texture.
		foreach (SLIDER_TYPE type in new[] { SLIDER_TYPE.MUSIC, SLIDER_TYPE.SOUND })
		{
			string name = type == SLIDER_TYPE.MUSIC ? "musicSlider" : "soundSlider";
			SliderClass slider = Gui(name, m.optionsContainer).gameObject.AddComponent<SliderClass>();
			slider.type = type;
			slider.sl = Gui(name + "Knob", slider.gameObject);
		}
		m.loadingContainer = Make("loadingContainer", gui);
		Text("loadingLabel", m.loadingContainer).text = "LOADING";
		m.selectLevelContainer = Make("selectLevelContainer", gui);
		m.back3Button = Button("back3Button", m.selectLevelContainer);
		SelectLevelClass select = Add<SelectLevelClass>("selectLevel", m.selectLevelContainer);
		select.prevButton = Button("prevButton", m.selectLevelContainer);
		select.nextButton = Button("nextButton", m.selectLevelContainer);
		select.medalTexture = Tex("medal");
		select.levelButtons = new GUIClickClass[15];
		Texture2D[] numbers = new Texture2D[10];
		// The ten digit textures are made once and shared by all fifteen level buttons.
		for (int i = 0; i < 10; i++) numbers[i] = Tex("number" + i);
		for (int i = 0; i < 15; i++)
		{
			// Buttons are named levelButton1 to levelButton15, one number above their array index.
			GUIClickClass b = select.levelButtons[i] = Button("levelButton" + (i + 1), m.selectLevelContainer);
			LevelButtonClass level = b.gameObject.AddComponent<LevelButtonClass>();
			level.textureActive = Tex("levelOpen");
			level.textureInactive = Tex("levelLocked");
			level.textureNumbers = numbers;
		}
		m.exitContainer = Make("exitContainer", gui);
		m.yesButton = Button("yesButton", m.exitContainer);
		m.noButton = Button("noButton", m.exitContainer);
	}

	private static void BuildLevel(int n)
	{
		Add<AllLevelsClass>("level", null);
		Add<GUIClass>("gui", null);
		GameMenuClass g = Add<GameMenuClass>("gameMenu", null);
		g.gameObject.AddComponent<AudioSource>();
		GameObject c = g.gameMenuContainer = Make("gameMenuContainer", g.gameObject);
		g.hintButton = Button("hintButton", c);
		g.pauseButton = Button("pauseButton", c);
		g.catsButtons = new GUIClickClass[3];
		for (int i = 0; i < 3; i++)
		{
			GUICatSelectClass cat = Button<GUICatSelectClass>("catButton" + (i + 1), c);
			// `CAT_1` is 21, so the three cat buttons carry items 21, 22 and 23.
			cat.menuItem = MENU_ITEM.CAT_1 + i;
			g.catsButtons[i] = cat;
		}
		g.sausageLabel = Text("sausageLabel", c);
		c = g.pauseMenuContainer = Make("pauseMenuContainer", g.gameObject);
		g.resumeButton = Button("resumeButton", c);
		g.restartButton = Button("restartButton", c);
		g.mainMenuButton = Button("mainMenuButton", c);
		c = g.completeMenuContainer = Make("completeMenuContainer", g.gameObject);
		g.levelLabel = Text("levelLabel", c);
		g.timeLabel = Text("timeLabel", c);
		g.pointsLabel = Text("pointsLabel", c);
		g.sausage = Gui("sausageIcon", c).gameObject;
		g.sausage.AddComponent<SausageAnimClass>();
		g.sausageTextures = new Texture[] { Tex("sausageEmpty"), Tex("sausageTaken"), Tex("allSausages") };
		g.nextButton = Button("nextButton", c);
		g.wonButton = Button("wonButton", c);
		g.mainMenuButton2 = Button("mainMenuButton2", c);
		c = g.hintMenuContainer = Make("hintMenuContainer", g.gameObject);
		g.closeButton = Button("closeButton", c);
		g.nextHintButton = Button("nextHintButton", c);
		g.prevHintButton = Button("prevHintButton", c);
		g.hintLabel = Text("hintLabel", c);
		g.hintCaption = Text("hintCaption", c);
		g.hintIcon = Gui("hintIcon", c);
		c = g.wonMenuContainer = Make("wonMenuContainer", g.gameObject);
		g.mainMenuButton3 = Button("mainMenuButton3", c);
		g.allMedalsP = Make("allMedals", c);
		// Here `c` is the won-game container, so only that screen starts hidden by this call.
		c.SetActiveRecursively(false);
		if (n == 1)
		{
			// Captions and texts alternate, so each step of two makes one hint: "hint1" and
			// "hint2", in level 1 only.
			string[] hints = { "Sausages", "Take every sausage for a medal.", "Plates", "A plate opens its door while a body stands on it." };
			for (int i = 0; i < hints.Length; i += 2)
			{
				HintClass hint = Add<HintClass>("hint" + (i / 2 + 1), null);
				hint.hintCaption = hints[i];
				hint.hintText = hints[i + 1];
				hint.hintTexture = Tex("hintPicture");
			}
		}
		for (int i = 0; i < 3; i++)
		{
			CatClass cat = Add<CatClass>("cat" + (i + 1), null);
			// `CAT_TYPE` starts at 1, so the cats get `LITTLE`, `MIDDLE` and `BIG` in order.
			cat.type = CAT_TYPE.LITTLE + i;
			cat.gameObject.AddComponent<Rigidbody>();
			cat.gameObject.AddComponent<RigidbodyClass>();
			cat.gameObject.AddComponent<AudioSource>();
			// Cats are compound bodies: their collider sits two levels below the CatClass.
			Add<Collider>("cat" + (i + 1) + "Collider", Make("cat" + (i + 1) + "Body", cat.gameObject));
			cat.transform.position = new Vector3(i, 0, 0);
			// Each sausage counts itself in `Awake`, so this level has three and the label reads
			// "1/3" after the first is taken.
			Add<SausageClass>("sausage" + (i + 1), null).gameObject.AddComponent<Collider>().isTrigger = true;
		}
		// A cat entering the exit's trigger completes the level.
		Add<ExitClass>("exit", null).gameObject.AddComponent<Collider>().isTrigger = true;
		ButtonClass plate = Add<ButtonClass>("plate", null);
		plate.gameObject.AddComponent<Collider>().isTrigger = true;
		Make("plateTop", plate.gameObject);
		// Both plates sit at y = -1.
		plate.transform.position = new Vector3(0, -1, 0);
		// The plate switches the door, and "plate2" below switches the bridge.
		plate.activeObject = Body<DoorClass>("door");
		ButtonClass plate2 = Add<ButtonClass>("plate2", null);
		plate2.gameObject.AddComponent<Collider>().isTrigger = true;
		Make("plate2Top", plate2.gameObject);
		plate2.transform.position = new Vector3(0, -1, 0);
		plate2.activeObject = Body<BridgeClass>("bridge");
		Body<HangingBoardClass>("board");
		Body<BatutClass>("batut");
		Body<SwingClass>("swing");
		Body<WheelClass>("wheel").transform.position = new Vector3(0, 1, 0);
		Body<BoxSound>("box");
	}

	/// <summary>
	/// Builds the menu screens driven by `GUIClass`: one container per `MENU_ITEM_CONTAINER` value,
	/// each holding items tagged with the `MENU_ITEM` they forward.
	/// </summary>
	private static void BuildScreens()
	{
		Add<LevelLogicClass>("levelLogic", null);
		GameObject gui = Make("gui", null);
		gui.AddComponent<GUIClass>();
		GameObject c = Screen(gui, MENU_ITEM_CONTAINER.MAIN_MENU);
		Item<GUIElementClass>(c, MENU_ITEM.START_GAME);
		Item<GUIElementClass>(c, MENU_ITEM.OPTIONS);
		Item<GUIElementClass>(c, MENU_ITEM.STATISTIC);
		Item<GUIElementClass>(c, MENU_ITEM.HARD_RESET);
		c = Screen(gui, MENU_ITEM_CONTAINER.LEVEL_SELECT);
		for (int i = 0; i < 14; i++)
		{
			// `LEVEL_1` is 5, so the fourteen items carry 5 to 18 and show the labels "1" to "14".
			GUILevelSelectClass level = Item<GUILevelSelectClass>(c, MENU_ITEM.LEVEL_1 + i);
			level.gameObject.AddComponent<GUIText>().text = (i + 1).ToString();
			level.fontEnabled = new Font { name = "enabled" };
			level.fontDisabled = new Font { name = "disabled" };
		}
		Item<GUIElementClass>(c, MENU_ITEM.MAIN_MENU);
		c = Screen(gui, MENU_ITEM_CONTAINER.GAME_MENU);
		Item<GUIElementClass>(c, MENU_ITEM.PAUSE);
		Text("levelTime", c).gameObject.AddComponent<GUILevelTimeClass>();
		c = Screen(gui, MENU_ITEM_CONTAINER.PAUSE_MENU);
		Item<GUIElementClass>(c, MENU_ITEM.RESUME);
		Item<GUIElementClass>(c, MENU_ITEM.RESTART);
		Item<GUIElementClass>(c, MENU_ITEM.MAIN_MENU);
		c = Screen(gui, MENU_ITEM_CONTAINER.OPTION_MENU);
		Item<GUIElementClass>(c, MENU_ITEM.MAIN_MENU);
		c = Screen(gui, MENU_ITEM_CONTAINER.STATISTIC_MENU);
		c.AddComponent<GUIStatisticClass>();
		Item<GUIElementClass>(c, MENU_ITEM.MAIN_MENU);
	}

	private static GameObject Screen(GameObject gui, MENU_ITEM_CONTAINER item)
	{
		// The container is named after its screen, such as "MAIN_MENU".
		GameObject c = Make(item.ToString(), gui);
		c.AddComponent<GUIContainerClass>().menuItemContainer = item;
		return c;
	}

	private static T Item<T>(GameObject container, MENU_ITEM item) where T : GUIElementClass, new()
	{
		// The item is named after its menu item, so "click START_GAME" reaches it; `MAIN_MENU`
		// items in several containers share one name, and `Find` takes the first it meets.
		T element = Gui(item.ToString(), container).gameObject.AddComponent<T>();
		element.menuItem = item;
		return element;
	}
}
