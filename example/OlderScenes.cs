// The older builder and game (levelEditor, loadLevel) and the info screens (helpMenu, optionsMenu, about, quit).
using UnityEngine;

public partial class Scenes {
	/// <summary>
	/// optionsMenu and about are both built by InfoScreen, while help and quit are built inline.
	/// </summary>
	partial void AddOlderScenes() {
		builders["levelEditor"] = LevelEditor;
		builders["loadLevel"] = LoadLevel;
		builders["helpMenu"] = () => {
			MainCamera(new Vector3(0, 0, -10), Vector3.zero);
			// Add is used here, not Script, so the unset string and array fields keep whatever
			// AddComponent gives them.
			learnScene learn = Add<learnScene>(Obj("learnScene", Vector3.zero));
			learn.guiSkin = Skin();
			learn.backImage = Tex("back");
		};
		builders["optionsMenu"] = InfoScreen;
		builders["about"] = InfoScreen;
		builders["quit"] = () => {
			MainCamera(new Vector3(0, 0, -10), Vector3.zero);
			Add<quitScene>(Obj("quitScene", Vector3.zero));
		};
	}

	/// <summary>
	/// Both optionsMenu and about get this same single optionsScene object.
	/// </summary>
	void InfoScreen() {
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		optionsScene screen = Add<optionsScene>(Obj("optionsScene", Vector3.zero));
		screen.guiSkin = Skin();
		screen.backImage = Tex("back");
	}

	/// <summary>
	/// These are the same five names, in the same order, as the block textures in BuildLevel and
	/// GameLevel.
	/// </summary>
	static string[] textureNames = { "checker", "diagonal", "target", "plaid", "octogon" };
	/// <summary>
	/// These colours are shared by the builder's colorSwitcher and the older game's spawner.
	/// </summary>
	static Color lightColor = new Color(0.9f, 0.9f, 0.9f), darkColor = new Color(0.35f, 0.35f, 0.4f);
	/// <summary>
	/// These match, by index, the pink, green and blue background colours used in the newer scenes.
	/// </summary>
	static Color[] skyColors = { new Color(1, 0.8f, 0.9f), new Color(0.8f, 1, 0.8f), new Color(0.8f, 0.9f, 1) };

	// the platform under the grid: a floor and four sides, tagged "walls" so the switchers colour and texture them
	static GameObject Platform(out GameObject[] sides) {
		// The floor and sides pass a material explicitly, so Visual names it "floorSurface" or
		// "sidesSurface" instead of after the object.
		GameObject floor = Visual("floor", new Vector3(2, -0.5f, 2), null, Mat("floorSurface"));
		floor.tag = "walls";
		// The sides sit half a unit outside the grid's 0 to 4 span on each edge: z -0.5, z 4.5, x
		// -0.5 and x 4.5, each centred on 2.
		Vector3[] at = { new Vector3(2, -1, -0.5f), new Vector3(2, -1, 4.5f), new Vector3(-0.5f, -1, 2), new Vector3(4.5f, -1, 2) };
		sides = Array(4, i => Visual("side" + i, at[i], null, Mat("sidesSurface")));
		foreach (GameObject side in sides) side.tag = "walls";
		return floor;
	}

	// the older builder

	static string[] faceNames = { "right", "left", "top", "bottom", "back", "front" };
	/// <summary>
	/// These two arrays run in parallel, and BuilderCube casts index a straight to
	/// builderCube.axis. This order is therefore what maps each face to an axis value.
	/// </summary>
	static Vector3[] faceNormals = { Vector3.right, Vector3.left, Vector3.up, Vector3.down, Vector3.forward, Vector3.back };

	static builderCube BuilderCube(string name, Vector3 position, GameObject parent, GameObject prefab, Mesh headMesh, Mesh blockMesh) {
		GameObject go = Visual(name, position, parent, Mat("builderCube"));
		go.tag = "walls";
		// The cube's own renderer starts hidden, while its faces keep theirs.
		go.renderer.enabled = false;
		builderCube cube = Add<builderCube>(go);
		// With no prefab given, the cube names itself as its prefab. The call that builds the
		// prefab passes null for exactly this.
		cube.builderCubePrefab = prefab ?? go;
		cube.snakeHeadMesh = headMesh;
		cube.blockMesh = blockMesh;
		for (int a = 0; a < 6; a++) {
			Vector3 n = faceNormals[a];
			// A face is thin along its normal. For example, a = 2 (up) gives size (1, 0.02, 1).
			Vector3 size = new Vector3(n.x != 0 ? 0.02f : 1, n.y != 0 ? 0.02f : 1, n.z != 0 ? 0.02f : 1);
			// Unlike the editor's faces on layer 10, these faces stay on layer 0.
			Add<builderCubeFace>(Box(name + " " + faceNames[a], position + n * 0.5f, size, 0, go)).faceAxis = (builderCube.axis)a;
		}
		return cube;
	}

	void LevelEditor() {
		// the grid shows below the menus, so that a click on a menu button does not fall on a cube's face
		Camera cam = MainCamera(new Vector3(2, 5.5f, -8.4f), new Vector3(16, 0, 0));
		// The builder opens on the first of the three sky colours.
		cam.backgroundColor = skyColors[0];
		GameObject builder = Obj("builder", Vector3.zero);
		// BEGIN LEVEL is drawn over the middle of SELECTED and TOOL; here it comes first, so it takes the clicks it covers
		levelStarter starter = Add<levelStarter>(builder);
		Add<builderGUI>(builder);
		builderCubeTool tool = Add<builderCubeTool>(builder);
		builderCubeData data = Add<builderCubeData>(builder);
		textureSwitcher textures = Add<textureSwitcher>(builder);
		colorSwitcher colors = Add<colorSwitcher>(builder);
		backgroundSwitcher sky = Add<backgroundSwitcher>(builder);
		floatingSwitcher floating = Add<floatingSwitcher>(builder);
		Add<levelEditorDataLoader>(builder).levelDataScript = data;
		starter.builderCubeDataScript = data;
		// Add does not default strings, so the level string starts as "" here.
		data.levelString = "";

		tool.selectedBlockType = levelData.blockType.WALL;
		tool.wallMaterial = Mat("wall");
		// Both arrays follow the colours order, so index 0 is blue and index 4 is red. That order
		// is what the ten assignments below rely on.
		Material[] starts = Array(5, i => Mat(colours[i] + "Start")), targets = Array(5, i => Mat(colours[i] + "Target"));
		tool.blueStartMaterial = starts[0];
		tool.greenStartMaterial = starts[1];
		tool.orangeStartMaterial = starts[2];
		tool.purpleStartMaterial = starts[3];
		tool.redStartMaterial = starts[4];
		tool.blueTargetMaterial = targets[0];
		tool.greenTargetMaterial = targets[1];
		tool.orangeTargetMaterial = targets[2];
		tool.purpleTargetMaterial = targets[3];
		tool.redTargetMaterial = targets[4];

		textures.textures = Array(5, i => Tex(textureNames[i]));
		colors.lightColor = lightColor;
		colors.darkColor = darkColor;
		sky.pinkTexture = Tex("pinkBackground");
		sky.greenTexture = Tex("greenBackground");
		sky.blueTexture = Tex("blueBackground");
		sky.pinkColor = skyColors[0];
		sky.greenColor = skyColors[1];
		sky.blueColor = skyColors[2];
		sky.mainCamera = cam;
		sky.lowerBackground = Visual("lowerBackground", new Vector3(2, -20, 2));
		sky.upperBackground = Visual("upperBackground", new Vector3(2, 20, 2));
		// The out argument writes Platform's sides straight into floating.sidesObject.
		floating.floorObject = Platform(out floating.sidesObject);

		// These two empty meshes are shared by the prefab cube and every floor cube.
		Mesh headMesh = new Mesh { name = "snakeHead" }, blockMesh = new Mesh { name = "block" };
		// The prefab cube is made first, so each of the 25 floor cubes at y -1 can point to it.
		GameObject prefab = Prefab(BuilderCube("cube", Vector3.zero, null, null, headMesh, blockMesh).gameObject);
		for (int x = 0; x < 5; x++)
			for (int z = 0; z < 5; z++)
				BuilderCube("floor " + x + " " + z, new Vector3(x, -1, z), builder, prefab, headMesh, blockMesh).floor = true;
	}

	// the older game

	void LoadLevel() {
		Camera cam = CameraRig();
		GameObject xRotator = cam.transform.parent.gameObject;
		GameObject rig = xRotator.transform.parent.gameObject;

		GameObject sounds = Obj("audioController", Vector3.zero);
		Add<audioController>(sounds);
		// The sources are named sounds1 to sounds3 by (i + 1), while the array holds them at
		// indices 0 to 2.
		AudioSource[] sources = Array(3, i => Add<AudioSource>(Obj("sounds" + (i + 1), Vector3.zero, sounds)));
		GameObject music = Obj("music", Vector3.zero);
		Add<AudioSource>(music);

		cubeArray array = Add<cubeArray>(Obj("arrayManager", Vector3.zero));
		// Add leaves these fields as AddComponent made them, so each list starts as an explicit
		// empty array.
		array.targets = new target[0];
		snakeSelector selector = Add<snakeSelector>(Obj("snakeSelector", Vector3.zero));
		selector.cam = cam;
		selector.snakeList = new snake[0];

		// cameraRotator reads `dragging` from a snakeController: here only the holder of that flag, which the selected snake sets
		snakeController dragFlag = Add<snakeController>(Obj("snakeController", Vector3.zero));
		dragFlag.snakeBlockPrefabs = new GameObject[0];
		dragFlag.snakeHeads = new GameObject[0];

		GameObject loader = Obj("levelLoader", Vector3.zero);
		levelData data = Add<levelData>(loader);
		levelDataSpawner spawner = Add<levelDataSpawner>(loader);
		levelDataLoader load = Add<levelDataLoader>(loader);
		data.levelString = "";
		data.levelName = "";
		data.numBlocks = new int[0];
		data.targetPositions = new Vector3[0];
		data.musicController = music;
		// Three empty clips are created, named music0 to music2.
		data.musicClips = Array(3, i => new AudioClip { name = "music" + i });
		dragFlag.levelDataScript = data;

		// Each start prefab holds a start block and a head, with the head's outline hidden. The
		// block prefab that the snake grows from is made separately and carries a cube component.
		GameObject[] starts = Array(5, i => {
			GameObject start = Obj(colours[i] + "Start", Vector3.zero);
			Visual(colours[i] + "StartBlock", Vector3.zero, start);
			GameObject head = Visual(colours[i] + "Head", Vector3.zero, start);
			Visual(colours[i] + "HeadOutline", Vector3.zero, head).renderer.enabled = false;
			GameObject block = Obj(colours[i] + "Block", Vector3.zero);
			Visual(colours[i] + "BlockGraphic", Vector3.zero, block);
			Add<cube>(block);
			snake s = Add<snake>(start);
			s.cubePrefab = Prefab(block).transform;
			s.snakeHeadObject = head.transform;
			// colorNumber counts from 1, so blue is 1 and red is 5, one more than the colours
			// index.
			s.colorNumber = i + 1;
			s.snakeMaterial = Mat(colours[i] + "Snake");
			s.bloopAudioClip = new AudioClip { name = "bloop" };
			s.shuffAudioClip = new AudioClip { name = "shuff" };
			// The start is turned into a prefab only after its snake is wired.
			return Prefab(start);
		});
		GameObject[] targets = Array(5, i => {
			GameObject goal = Visual(colours[i] + "Target", Vector3.zero);
			// Targets use the same 1-based colour numbers as the snakes.
			Add<target>(goal).colorNumber = i + 1;
			return Prefab(goal);
		});
		spawner.blueStartPrefab = starts[0];
		spawner.greenStartPrefab = starts[1];
		spawner.orangeStartPrefab = starts[2];
		spawner.purpleStartPrefab = starts[3];
		spawner.redStartPrefab = starts[4];
		spawner.blueTargetPrefab = targets[0];
		spawner.greenTargetPrefab = targets[1];
		spawner.orangeTargetPrefab = targets[2];
		spawner.purpleTargetPrefab = targets[3];
		spawner.redTargetPrefab = targets[4];
		GameObject wall = Visual("wall", Vector3.zero);
		Add<block>(wall);
		spawner.wallBlockPrefab = Prefab(wall);
		spawner.wallTextures = Array(5, i => Tex(textureNames[i]));
		spawner.lightColor = lightColor;
		spawner.darkColor = darkColor;
		spawner.pinkColor = skyColors[0];
		spawner.greenColor = skyColors[1];
		spawner.blueColor = skyColors[2];
		spawner.pinkTexture = Tex("pinkBackground");
		spawner.greenTexture = Tex("greenBackground");
		spawner.blueTexture = Tex("blueBackground");
		spawner.snakeSelectorScript = selector;
		spawner.arrayManagerScript = array;
		spawner.audioSource1 = sources[0];
		spawner.audioSource2 = sources[1];
		spawner.audioSource3 = sources[2];
		spawner.mainCamera = cam;
		// As in the builder, the out argument fills spawner.sides directly.
		spawner.floor = Platform(out spawner.sides);
		spawner.upperBackground = Visual("upperBackground", new Vector3(2, 20, 2));
		spawner.lowerBackground = Visual("lowerBackground", new Vector3(2, -20, 2));

		// Unlike BuildLevel, this rotator gets a snake controller and no editor manager or
		// editorMode.
		cameraRotator rotator = Add<cameraRotator>(rig);
		rotator.snakeControllerScript = dragFlag;
		rotator.cameraObject = cam.gameObject;
		rotator.xRotatorObject = xRotator;
		rotator.groundPlanes = new[] { spawner.floor };
		rotator.levelDataScript = data;
		// The spawner and the rotator refer to each other.
		spawner.cameraRotatorScript = rotator;

		guiScript gui = Add<guiScript>(Obj("gui", Vector3.zero));
		load.levelGuiScript = gui;
		gui.cubeArrayScript = array;
		gui.snakeSelectorScript = selector;
		gui.guiSkin = Skin();
		gui.blueIcon = Tex("blueIcon");
		gui.greenIcon = Tex("greenIcon");
		gui.orangeIcon = Tex("orangeIcon");
		gui.purpleIcon = Tex("purpleIcon");
		gui.redIcon = Tex("redIcon");
		// Each name is both the guiScript field and the texture name, with no renaming as in
		// BuildLevel. A name that is not a public field makes GetField return null and SetValue
		// throw.
		foreach (string name in new[] { "winImage", "nextButtonTexture", "invisibleTexture", "visibleTexture", "optionsTexture", "buttonTexLevelSelect", "buttonTexMute", "buttonTexResetLevel", "buttonTexResume", "buttonTexUnmute" })
			typeof(guiScript).GetField(name).SetValue(gui, Tex(name));
	}
}
