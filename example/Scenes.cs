// The scenes that the game loads by name, built in code as Unity's scene files would hold them: objects, components and the fields set in the inspector.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Scenes {
	/// <summary>
	/// Both "newMenu" and "mainMenu" are built by MainMenu.
	/// </summary>
	public static string[] buildOrder = {
		"splash", "newMenu", "mainMenu", "levelSelect", "levelTitle", "gameLevel", "tutorialComplete", "levelSelectGrid",
		"demoPromo1", "demoPromo2", "demoPromo3", "demoPromo4", "buildLevel", "saveMenu", "loadMenu", "importLevel", "exportLevel",
		"levelEditor", "loadLevel", "helpMenu", "optionsMenu", "about", "quit"
	};

	/// <summary>
	/// LevelSelect and Hud copy this flag into their scripts.
	/// </summary>
	public bool demo;
	/// <summary>
	/// This maps a scene name to the method that builds it. The indexer replaces on a repeated key,
	/// so a later registration of a name wins.
	/// </summary>
	Dictionary<string, Action> builders = new Dictionary<string, Action>();

	public Scenes(bool demo) {
		this.demo = demo;
		builders["splash"] = Splash;
		builders["newMenu"] = MainMenu;
		builders["mainMenu"] = MainMenu;
		builders["levelSelect"] = LevelSelect;
		builders["levelTitle"] = LevelTitle;
		builders["gameLevel"] = GameLevel;
		// These run after the names set above, so they can add names or replace any of them.
		AddStoryScenes();
		AddEditorScenes();
		AddOlderScenes();
	}

	partial void AddStoryScenes();
	partial void AddEditorScenes();
	partial void AddOlderScenes();

	/// <summary>
	/// An unknown name builds nothing and returns false.
	/// </summary>
	public bool Build(string name) {
		Action build;
		if (!builders.TryGetValue(name, out build)) return false;
		build();
		return true;
	}

	// Helpers that stand for what the Unity editor would have made.

	public static GameObject Obj(string name, Vector3 position, GameObject parent = null) {
		GameObject go = new GameObject(name);
		// The implicit bool skips the parenting for a null parent. The position is set after
		// parenting, so it is always a world point.
		if (parent) go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// Each call makes a new texture, so asking twice for the same name gives two separate objects.
	/// </summary>
	public static Texture2D Tex(string name) { return new Texture2D(name); }

	public static Material Mat(string name) { return new Material(name); }

	public static GameObject Visual(string name, Vector3 position, GameObject parent = null, Material material = null) {
		GameObject go = Obj(name, position, parent);
		Add<MeshFilter>(go);
		// Without a given material, each object gets a new material named after itself.
		Add<MeshRenderer>(go).sharedMaterial = material ?? Mat(name);
		return go;
	}

	/// <summary>
	/// Box adds only the layer and the collider to Visual. The collider's size is in the object's
	/// own units.
	/// </summary>
	public static GameObject Box(string name, Vector3 position, Vector3 size, int layer, GameObject parent = null) {
		GameObject go = Visual(name, position, parent);
		go.layer = layer;
		Add<BoxCollider>(go).size = size;
		return go;
	}

	public static TextMesh Text(string name, Vector3 position, string text, GameObject parent = null) {
		GameObject go = Obj(name, position, parent);
		// A text object gets a renderer but no MeshFilter.
		Add<MeshRenderer>(go);
		TextMesh mesh = Add<TextMesh>(go);
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// It returns the same object it was given, so the call can be chained where the object is
	/// built.
	/// </summary>
	public static GameObject Prefab(GameObject go) {
		Runtime.Prefab(go);
		return go;
	}

	public static Camera MainCamera(Vector3 position, Vector3 euler, GameObject parent = null) {
		GameObject go = Obj("Main Camera", position, parent);
		// The tag is set on every camera this makes.
		go.tag = "MainCamera";
		go.transform.rotation = Quaternion.Euler(euler);
		return Add<Camera>(go);
	}

	// The rig that cameraRotator turns: cameraRig, its child xRotator, and the main camera looking at the grid's centre.
	public static Camera CameraRig() {
		// The camera sits 7 up and 12.12 back from the xRotator's pivot at (2, 2, 2). Since 7 /
		// 12.12 ≈ 0.577 ≈ tan 30°, the 30° pitch points straight at that pivot.
		GameObject rig = Obj("cameraRig", new Vector3(2, 2, 2));
		GameObject xRotator = Obj("xRotator", new Vector3(2, 2, 2), rig);
		xRotator.transform.localRotation = Quaternion.Euler(0, 45, 0);
		Camera cam = MainCamera(Vector3.zero, Vector3.zero, xRotator);
		cam.transform.localPosition = new Vector3(0, 7, -12.12f);
		cam.transform.localRotation = Quaternion.Euler(30, 0, 0);
		return cam;
	}

	public static GUISkin Skin() { return new GUISkin(); }

	/// <summary>
	/// The lambda runs once for each index from 0 up to count − 1, in order. A count of 0 gives an
	/// empty array and never calls it.
	/// </summary>
	public static T[] Array<T>(int count, Func<int, T> make) {
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items[i] = make(i);
		return items;
	}

	/// <summary>
	/// This order defines the colour index used throughout, from blue at 0 to red at 4.
	/// </summary>
	public static string[] colours = { "blue", "green", "orange", "purple", "red" };

	/// <summary>
	/// This asks levels.getLevelData for indices 0 to 49, in order.
	/// </summary>
	public static string[] StoryLevels() { return Array(50, i => levels.getLevelData(i)); }

	// splash, menus, level packs and title

	void Splash() {
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		Add<splash>(Visual("splashImage", Vector3.zero));
	}

	void MainMenu() {
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		GameObject menu = Obj("mainMenu", Vector3.zero);
		mainMenu script = Add<mainMenu>(menu);
		script.sceneNames = new string[0];
		script.buttonNames = new string[0];
		script.levelBackgroundImage = Tex("levelBackground");
		script.logoImage = Tex("logo");
		script.levelSmallBackgroundImage = Tex("levelSmallBackground");
		script.guiSkin = Skin();
		// The scrolling background sits at z 5, farther from the camera at z -10 than the menu at
		// z 0.
		Add<UVScroll>(Visual("background", new Vector3(0, 0, 5))).scrollSpeed = new Vector2(0.05f, 0.05f);
		Add<popUp>(Visual("snakeDecoration", new Vector3(0, -3, 0))).popUpDelay = 0.5f;
	}

	void LevelSelect() {
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		GameObject menus = Obj("levelMenus", Vector3.zero);
		levelMenuMenu packs = Add<levelMenuMenu>(menus);
		// Slot 0 is the back row, and slots 1 to 4 are the packs built in the loop.
		packs.levelMenuNames = new[] { "BACK", "1   SNAKE", "2   SNAKES", "3   SNAKES", "4   SNAKES" };
		packs.levelBackgroundImage = Tex("levelBackground");
		packs.backButtonImage = Tex("backButton");
		packs.guiSkin = Skin();
		packs.menuMenuOpen = true;
		string[] story = StoryLevels();
		// Pack p takes story[starts[p - 1]..starts[p]], where the end index is excluded. So pack 1
		// gets levels 0–9, pack 2 gets 10–19, pack 3 gets 20–34 and pack 4 gets 35–49.
		int[] starts = { 0, 10, 20, 35, 50 };
		packs.levelMenuScripts = new levelMenu[5];
		for (int p = 0; p < 5; p++) {
			levelMenu pack = Add<levelMenu>(Obj(p == 0 ? "backRow" : "pack" + p, Vector3.zero));
			pack.levelStrings = p == 0 ? new string[0] : story[starts[p - 1]..starts[p]];
			pack.levelThumbnails = new Texture2D[0];
			pack.demoMode = demo;
			pack.levelBackgroundImage = Tex("levelBackground");
			pack.backButtonImage = Tex("backButton");
			pack.guiSkin = Skin();
			pack.levelMenuMenuScript = packs;
			pack.padlockTexture = Tex("padlock");
			pack.checkboxEmptyTexture = Tex("checkboxEmpty");
			pack.checkboxCheckedTexture = Tex("checkboxChecked");
			packs.levelMenuScripts[p] = pack;
		}
		// activate runs only after all five menu scripts are in place.
		packs.activate();
	}

	void LevelTitle() {
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		// The shadow is offset 0.05 right, 0.05 down and 0.1 back from the title. Both start with
		// empty text.
		TextMesh shadow = Text("levelTitleShadow", new Vector3(0.05f, -0.05f, 0.1f), "");
		TextMesh title = Text("levelTitle", Vector3.zero, "");
		Add<levelTitle>(title.gameObject).shadowObject = shadow.gameObject;
	}

	// the newer game

	void GameLevel() {
		Camera cam = CameraRig();
		GameObject xRotator = cam.transform.parent.gameObject;
		GameObject rig = xRotator.transform.parent.gameObject;
		// Layer 11 is bit 2048. The main camera draws every layer but 11, and the HUD camera draws
		// only 11.
		cam.cullingMask = ~(1 << 11);
		GameObject hud = Obj("hudCamera", new Vector3(0, 0, -10));
		Camera hudCam = Add<Camera>(hud);
		// A depth of 1 draws the HUD camera after any camera of lower depth, so the HUD appears
		// over the level.
		hudCam.depth = 1;
		hudCam.cullingMask = 1 << 11;

		GameObject dataObject = Obj("levelData", Vector3.zero);
		levelData data = Add<levelData>(dataObject);
		// The level data and snake controller share one object.
		snakeController snakes = Add<snakeController>(dataObject);
		levelSpawn spawn = Add<levelSpawn>(Obj("levelSpawn", Vector3.zero));
		levelList list = Add<levelList>(Obj("levelList", Vector3.zero));
		list.levelStrings = StoryLevels();

		GameObject wallMesh = Visual("wallMesh", Vector3.zero);
		buildWallMesh walls = Add<buildWallMesh>(wallMesh);
		walls.levelDataObject = data;
		walls.wallCubePrefab = Prefab(Visual("wallCube", Vector3.zero));

		GameObject sounds = Obj("audioController", Vector3.zero);
		audioController audio = Add<audioController>(sounds);
		for (int i = 1; i <= 3; i++) Add<AudioSource>(Obj("sounds" + i, Vector3.zero, sounds));
		GameObject music = Obj("music", Vector3.zero);
		Add<AudioSource>(music);
		GameObject confettiObject = Obj("confetti", new Vector3(2, 6, 2));
		Add<ParticleSystem>(confettiObject);
		Add<AudioSource>(confettiObject);
		Add<confetti>(confettiObject);

		// Add does not default strings, so the level string and name are set to "" here.
		data.spawnAtStart = true;
		data.levelString = "";
		data.levelName = "";
		data.wallBuildingScript = walls;
		data.levelSpawnScript = spawn;
		data.snakeControllerScript = snakes;
		data.confettiParticles = confettiObject;
		data.levelListScript = list;
		data.musicController = music;
		data.musicClips = Array(3, i => new AudioClip { name = "music" + i });

		snakes.levelDataScript = data;
		// These are five empty slots, while the block prefabs beside them are filled by colour.
		snakes.snakeHeads = new GameObject[5];
		snakes.snakeBlockPrefabs = Array(5, i => Prefab(Visual(colours[i] + "SnakeBlock", Vector3.zero)));

		GameObject[] starts = Array(5, i => {
			GameObject start = Visual(colours[i] + "Start", Vector3.zero);
			GameObject head = Visual(colours[i] + "Head", Vector3.zero, start);
			// snakeIndex counts from 0, unlike the older game's 1-based colorNumber.
			Add<snakeHeadBounce>(head).snakeIndex = i;
			return Prefab(start);
		});
		GameObject[] targets = Array(5, i => {
			GameObject target = Visual(colours[i] + "Target", Vector3.zero);
			Add<targetObject>(target);
			return Prefab(target);
		});
		spawn.blueStartPrefab = starts[0];
		spawn.greenStartPrefab = starts[1];
		spawn.orangeStartPrefab = starts[2];
		spawn.purpleStartPrefab = starts[3];
		spawn.redStartPrefab = starts[4];
		spawn.blueTargetPrefab = targets[0];
		spawn.greenTargetPrefab = targets[1];
		spawn.orangeTargetPrefab = targets[2];
		spawn.purpleTargetPrefab = targets[3];
		spawn.redTargetPrefab = targets[4];
		spawn.snakeControllerScript = snakes;
		spawn.levelDataScript = data;
		string[] textures = { "checker", "diagonal", "target", "plaid", "octogon" };
		// These ten materials are built the same way as BuildLevel's block materials: even index
		// is light and odd is dark.
		spawn.wallMeshMaterials = Array(10, i => Mat(textures[i / 2] + (i % 2 == 0 ? "Light" : "Dark")));
		spawn.backgroundColors = new[] { new Color(1, 0.8f, 0.9f), new Color(0.8f, 1, 0.8f), new Color(0.8f, 0.9f, 1) };
		spawn.backgroundMaterials = Array(3, i => Mat(new[] { "pink", "green", "blue" }[i] + "Background"));
		spawn.backgroundObject1 = Visual("background1", new Vector3(2, -20, 2));
		spawn.backgroundObject2 = Visual("background2", new Vector3(2, 20, 2));
		spawn.cam = cam;
		// The platform here sits at y -0.75, against -1.6 in the editor.
		GameObject platform = Visual("platformFloor", new Vector3(2, -0.75f, 2));
		spawn.platformFloorObject = platform;
		spawn.platformWallObjects = Array(8, i => Visual("platformWall" + i, new Vector3(2, -0.75f, 2)));
		spawn.wallMeshObject = wallMesh;
		spawn.lightObject = Obj("light", Vector3.zero);
		Add<Light>(spawn.lightObject);

		cameraRotator rotator = Add<cameraRotator>(rig);
		rotator.snakeControllerScript = snakes;
		rotator.cameraObject = cam.gameObject;
		rotator.xRotatorObject = xRotator;
		rotator.groundPlanes = new[] { platform };
		rotator.levelDataScript = data;

		Hud(hudCam, data, snakes, audio, walls, list);
	}

	void Hud(Camera hudCam, levelData data, snakeController snakes, audioController audio, buildWallMesh walls, levelList list) {
		// HudButton and HudText put everything on layer 11, so only hudCam draws it.
		levelGUI gui = Add<levelGUI>(Obj("levelGUI", Vector3.zero));
		gui.cam = hudCam.gameObject;
		gui.levelDataScript = data;
		gui.snakeControllerScript = snakes;
		gui.audioControllerScript = audio;
		gui.buildWallMeshScript = walls;
		gui.levelListScript = list;
		gui.guiFont = new Font();
		gui.tileImages = Array(5, i => Tex(colours[i] + "Tile"));
		foreach (string name in new[] { "nextButtonTexture", "invisibleTexture", "visibleTexture", "optionsTexture", "buttonTexLevelSelect", "buttonTexMute", "buttonTexResetLevel", "buttonTexResume", "buttonTexUnmute", "buttonTexEditLevel", "levelCompleteTexture" })
			typeof(levelGUI).GetField(name).SetValue(gui, Tex(name));
		gui.demoMode = demo;

		// Only the five snake buttons are counted. Having no label, they are boxes 1 wide, named
		// snakeButton1 to snakeButton5.
		gui.snakeButtons = Array(5, i => HudButton("snakeButton" + (i + 1), new Vector3(0, 20, 0), null, null, true));
		gui.optionsButton = HudButton("optionsButton", new Vector3(0, 20, 0), null);
		gui.visibilityButton = HudButton("visibilityButton", new Vector3(0, 20, 0), null);
		gui.invisibleButtonObject = Visual("visibilityIcon", new Vector3(0, 20, 0), gui.visibilityButton);

		// The menu's children take world points one unit apart around its y of 10: 11.5, 10.5, 9.5
		// and 8.5.
		gui.optionMenuObject = Obj("optionsMenu", new Vector3(0, 10, 0));
		HudButton("resetButton", new Vector3(0, 11.5f, 0), gui.optionMenuObject, "RESET");
		GameObject mute = HudButton("muteButton", new Vector3(0, 10.5f, 0), gui.optionMenuObject, null);
		// The mute label is a child of the mute button, 0.1 nearer the HUD camera.
		gui.muteText = HudText("muteText", new Vector3(0, 10.5f, -0.1f), mute, "MUTE");
		HudButton("resumeButton", new Vector3(0, 9.5f, 0), gui.optionMenuObject, "RESUME");
		HudButton("levelSelectButton", new Vector3(0, 8.5f, 0), gui.optionMenuObject, "LEVEL SELECT");

		gui.areYouSureMenuObject = Obj("areYouSureMenu", new Vector3(0, 10, 0));
		HudText("areYouSureText", new Vector3(0, 11, 0), gui.areYouSureMenuObject, "ARE YOU SURE?");
		HudButton("yesButton", new Vector3(-1, 10, 0), gui.areYouSureMenuObject, "YES");
		HudButton("noButton", new Vector3(1, 10, 0), gui.areYouSureMenuObject, "NO");

		gui.levelCompleteObject = Obj("levelComplete", new Vector3(0, 10, 0));
		gui.levelCompleteText = HudText("levelCompleteText", new Vector3(0, 11.5f, 0), gui.levelCompleteObject, "");
		HudButton("nextButton", new Vector3(0, 10, 0), gui.levelCompleteObject, "NEXT");
		HudButton("levelSelectDirectButton", new Vector3(0, 9, 0), gui.levelCompleteObject, "LEVEL SELECT");
		// The tutorial button and its text share spots with the next and level-select controls but
		// start inactive.
		HudButton("tutorialButton", new Vector3(0, 10, 0), gui.levelCompleteObject, "CONTINUE").SetActive(false);
		HudText("tutorialContinueText", new Vector3(0, 9, 0), gui.levelCompleteObject, "CONTINUE THE TUTORIAL").SetActive(false);

		gui.tutorialTextObject = HudText("tutorialText", new Vector3(0, 3, 0), null, "");
		gui.tutorialFaderObject = Visual("tutorialFader", new Vector3(0, 0, 1));
		// Visual leaves layer 0, so the layer is set to 11 to keep the fader off the main camera
		// and on the HUD.
		gui.tutorialFaderObject.layer = 11;
		// The fader starts as fully transparent black.
		gui.tutorialFaderObject.renderer.sharedMaterial.color = new Color(0, 0, 0, 0);
		gui.tutorialButtonObject = HudButton("tutorialContinueButton", new Vector3(0, -3, 0), null, "CONTINUE");
		gui.tutorialFlashingArrowObject = Visual("tutorialArrow", new Vector3(0, 20, 0));
		gui.tutorialFlashingArrowObject.layer = 11;
	}

	static GameObject HudButton(string name, Vector3 position, GameObject parent, string label = null, bool counted = false) {
		// Without a label the box is 1 wide, and with one it is 3 wide. Both are 0.8 high and on
		// layer 11.
		GameObject button = Box(name, position, new Vector3(label == null ? 1 : 3, 0.8f, 0.2f), 11, parent);
		// The count text sits 0.6 right of the button's centre and starts empty.
		if (counted) HudText("count", position + new Vector3(0.6f, 0, 0), button, "");
		genericButton generic = Add<genericButton>(button);
		generic.overlay = Visual(name + "Overlay", position, button);
		// The overlay starts hidden, and genericButton holds it directly rather than finding it by
		// child index.
		generic.overlay.renderer.enabled = false;
		if (label != null) HudText(name + "Label", position, button, label);
		return button;
	}

	static GameObject HudText(string name, Vector3 position, GameObject parent, string text) {
		GameObject go = Text(name, position, text, parent).gameObject;
		// Text leaves layer 0, so this moves the text onto the HUD layer.
		go.layer = 11;
		return go;
	}
}
