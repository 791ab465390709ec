// The level editor's scenes: the editor (buildLevel), its save and load lists (saveMenu, loadMenu) and the level code screens (importLevel, exportLevel).
using System.Reflection;
using UnityEngine;

public partial class Scenes {
	/// <summary>
	/// The import and export screens share one builder, LevelCode, and the flag picks which one is
	/// made: false gives the editable import screen and true gives the read-only export screen.
	/// </summary>
	partial void AddEditorScenes() {
		builders["buildLevel"] = BuildLevel;
		builders["saveMenu"] = SaveMenu;
		builders["loadMenu"] = LoadMenu;
		builders["importLevel"] = () => LevelCode(false);
		builders["exportLevel"] = () => LevelCode(true);
	}

	// A script as the inspector holds it: the public strings and arrays that Unity serializes are empty, not null.
	static T Script<T>(GameObject go) where T : Component {
		T script = Add<T>(go);
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(script) != null) continue;
			// A field that already holds a value is skipped by the check above, so this never
			// overwrites something the component set itself.
			if (f.FieldType == typeof(string)) f.SetValue(script, "");
			else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1) f.SetValue(script, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
		}
		return script;
	}

	// the editor

	void BuildLevel() {
		Camera cam = CameraRig();
		// CameraRig parents the camera under xRotator and xRotator under cameraRig, so two steps
		// up from the camera reach the rig.
		GameObject xRotator = cam.transform.parent.gameObject;
		GameObject rig = xRotator.transform.parent.gameObject;

		levelData data = Script<levelData>(Obj("levelData", Vector3.zero));
		// This is set after Script has run, so the defaulting there cannot touch it.
		data.editorMode = true;
		GameObject managerObject = Obj("EditorManager", Vector3.zero);
		// The manager and the style controller sit on the same object.
		editorManager manager = Script<editorManager>(managerObject);
		editorStyleController style = Script<editorStyleController>(managerObject);
		editorGUI gui = Script<editorGUI>(Obj("editorGUI", Vector3.zero));

		manager.levelDataScript = data;
		manager.editorGUIScript = gui;
		manager.editorStyleScript = style;
		// The wall and colour prefabs are cubes built at the origin with no parent and an empty
		// face prefix, so their faces are named just "top", "bottom" and so on.
		manager.editorCubeWallPrefab = Prefab(EditorCube("editorWall", Vector3.zero, null, ""));
		// Array calls the lambda for i = 0 to 4 in order. With colours that gives
		// "blueEditorStart" first and "redEditorStart" last, so slot i always matches colour i.
		manager.editorCubeStartPrefabs = Array(5, i => Prefab(EditorCube(colours[i] + "EditorStart", Vector3.zero, null, "")));
		manager.editorCubeTargetPrefabs = Array(5, i => Prefab(EditorCube(colours[i] + "EditorTarget", Vector3.zero, null, "")));

		GameObject floor = Obj("editorFloor", Vector3.zero);
		for (int x = 0; x < 5; x++) {
			// This makes 25 cubes at y -1, one per grid cell from (0, 0) to (4, 4), all under
			// editorFloor. The prefix gives face names such as "floor 3 1 top".
			for (int z = 0; z < 5; z++) EditorCube("floor " + x + " " + z, new Vector3(x, -1, z), floor, "floor " + x + " " + z + " ");
		}

		string[] textures = { "checker", "diagonal", "target", "plaid", "octogon" };
		// Each texture gets two slots, with the light one at the even index. For example, i = 0
		// gives "checkerLight", i = 1 gives "checkerDark" and i = 9 gives "octogonDark".
		style.blockMaterials = Array(10, i => Mat(textures[i / 2] + (i % 2 == 0 ? "Light" : "Dark")));
		style.backgroundMaterials = Array(3, i => Mat(new[] { "pink", "green", "blue" }[i] + "Background"));
		// These colours line up by index with the pink, green and blue materials on the line
		// above.
		style.backgroundColors = new[] { new Color(1, 0.8f, 0.9f), new Color(0.8f, 1, 0.8f), new Color(0.8f, 0.9f, 1) };
		// The two backgrounds sit 20 units below and 20 units above the grid's centre column at x
		// 2, z 2.
		style.backgroundObject1 = Visual("background1", new Vector3(2, -20, 2));
		style.backgroundObject2 = Visual("background2", new Vector3(2, 20, 2));
		style.cam = cam;
		style.floorObject = Visual("platformFloor", new Vector3(2, -1.6f, 2));
		// All eight platform walls start at the floor's position, (2, -1.6, 2).
		style.wallObjects = Array(8, i => Visual("platformWall" + i, new Vector3(2, -1.6f, 2)));
		style.mainLight = Obj("light", Vector3.zero);
		Add<Light>(style.mainLight);
		style.editorManagerScript = manager;
		style.levelDataScript = data;

		gui.editorSkin = Skin();
		// Each name is both the editorGUI field and, with "Texture" removed, the texture name. For
		// example, "largeBlankButtonTextureDown" loads "largeBlankButtonDown". If a name is not a
		// public field of editorGUI, GetField returns null and SetValue throws.
		foreach (string name in new[] { "blankButtonTexture", "blankButtonTextureDown", "largeBlankButtonTexture", "largeBlankButtonTextureDown", "smallBlankButtonTexture", "smallBlankButtonTextureDown" })
			typeof(editorGUI).GetField(name).SetValue(gui, Tex(name.Replace("Texture", "")));
		gui.tileImages = Array(5, i => Tex(colours[i] + "Tile"));
		gui.headIcons = Array(5, i => Tex(colours[i] + "Head"));
		gui.targetIcons = Array(5, i => Tex(colours[i] + "Target"));
		gui.wallIcon = Tex("wall");
		gui.deleteIcon = Tex("delete");
		gui.levelDataScript = data;
		gui.editorManagerScript = manager;
		gui.editorStyleScript = style;

		// Only the style's floor is passed as a ground plane. The rotator is given the editor
		// manager and editorMode rather than a snake controller.
		cameraRotator rotator = Script<cameraRotator>(rig);
		rotator.editorMode = true;
		rotator.editorManagerScript = manager;
		rotator.cameraObject = cam.gameObject;
		rotator.xRotatorObject = xRotator;
		rotator.groundPlanes = new[] { style.floorObject };
		rotator.levelDataScript = data;
	}

	// An editor cube: six faces on layer 10, each with editorCubeFace pointing out of the cube and a hidden highlight as its first child.
	static GameObject EditorCube(string name, Vector3 position, GameObject parent, string facePrefix) {
		GameObject cube = Visual(name, position, parent);
		Vector3[] sides = { Vector3.up, Vector3.down, Vector3.right, Vector3.left, Vector3.forward, Vector3.back };
		string[] sideNames = { "top", "bottom", "right", "left", "front", "back" };
		for (int i = 0; i < 6; i++) {
			Vector3 d = sides[i];
			// The face is thin only along its own normal. For example, d = up gives size (1, 0.02,
			// 1), which is a slab 0.5 above the cube's centre.
			Vector3 size = new Vector3(d.x == 0 ? 1 : 0.02f, d.y == 0 ? 1 : 0.02f, d.z == 0 ? 1 : 0.02f);
			GameObject face = Box(facePrefix + sideNames[i], position + d * 0.5f, size, 10, cube);
			// Each face records the same half-unit offset that placed it, pointing away from the
			// cube's centre.
			Add<editorCubeFace>(face).offset = d * 0.5f;
			// The highlight is centred on its face and starts hidden.
			Visual("highlight", position + d * 0.5f, face).renderer.enabled = false;
		}
		return cube;
	}

	// the save and load lists

	void SaveMenu() {
		// The camera is kept here because the new-file entry needs it later.
		Camera cam = MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		Text("saveTitle", new Vector3(0, 4.6f, 0), "SAVE LEVEL");
		GameObject list = Obj("saveManager", Vector3.zero);
		// The manager and its fileHandling script share the list object.
		saveManager manager = Script<saveManager>(list);
		manager.fileHandlingScript = Script<fileHandling>(list);

		// This entry has no label text. It becomes the prefab for every existing file, and its
		// parts are found by the names ListEntry gave them. If those names change, Find returns
		// null and reading gameObject from it throws.
		GameObject entry = ListEntry("levelFile", "");
		GameObject dropDown = entry.transform.Find("dropDown").gameObject;
		saveFileListButton file = Script<saveFileListButton>(entry);
		file.buttonOverlay = Overlay(entry);
		file.dropDownObject = dropDown;
		file.textMeshObject = entry.transform.Find("levelName").gameObject;
		// Text returns a TextMesh, so its gameObject is what gets moved. The point (0, -0.3) is in
		// the drop-down's units, so with its 0.87 y scale it lands 0.261 from the entry's middle.
		file.areYouSureObject = Local(Text("overwriteText", Vector3.zero, "OVERWRITE?", dropDown).gameObject, DropDownPoint(0, -0.3f));
		file.yesButtonObject = MenuButton("overwriteButton", DropDownPoint(-1.5f, 0.1f), dropDown, "YES");
		Script<overwriteFileButton>(file.yesButtonObject).buttonOverlay = Overlay(file.yesButtonObject);
		file.noButtonObject = MenuButton("dontOverwriteButton", DropDownPoint(1.5f, 0.1f), dropDown, "NO");
		Script<dontOverwriteFileButton>(file.noButtonObject).buttonOverlay = Overlay(file.noButtonObject);
		// The prefab is made only after every reference above is wired, so it carries them.
		manager.fileButtonPrefab = Prefab(entry);

		// Unlike the file prefab, this entry is placed and turned here itself, and it is handed to
		// the manager as a live object.
		GameObject newEntry = ListEntry("newSaveFile", "NEW FILE");
		dropDown = newEntry.transform.Find("dropDown").gameObject;
		newSaveFileListButton newFile = Script<newSaveFileListButton>(newEntry);
		newFile.buttonOverlay = Overlay(newEntry);
		newFile.dropDownObject = dropDown;
		newFile.textMeshObject = newEntry.transform.Find("levelName").gameObject;
		newFile.areYouSureObject = Local(Text("nameText", Vector3.zero, "NAME YOUR LEVEL", dropDown).gameObject, DropDownPoint(0, -0.84f));
		newFile.textAreaObject = Local(Visual("textArea", Vector3.zero, dropDown), DropDownPoint(0, -0.43f));
		newFile.saveButtonObject = MenuButton("saveButton", DropDownPoint(-1.5f, 0.04f), dropDown, "SAVE");
		Script<newFileButton>(newFile.saveButtonObject).buttonOverlay = Overlay(newFile.saveButtonObject);
		newFile.cancelButtonObject = MenuButton("cancelNewFileButton", DropDownPoint(1.5f, 0.04f), dropDown, "CANCEL");
		Script<cancelNewFileButton>(newFile.cancelButtonObject).buttonOverlay = Overlay(newFile.cancelButtonObject);
		newFile.cam = cam;
		newFile.guiSkin = Skin();
		newEntry.transform.position = new Vector3(0, 2.65f, 0);
		// The 180° turn about x makes the entry's local +y point down the screen, as the ListEntry
		// comment describes for list entries.
		newEntry.transform.rotation = Quaternion.Euler(180, 0, 0);
		manager.newSaveFileButton = newFile;

		CancelButton();
	}

	void LoadMenu() {
		// The returned camera is not needed here, because no load-list part takes one.
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		Text("loadTitle", new Vector3(0, 4.6f, 0), "LOAD LEVEL");
		GameObject list = Obj("loadManager", Vector3.zero);
		loadManager manager = Script<loadManager>(list);
		manager.fileHandlingScript = Script<fileHandling>(list);

		GameObject entry = ListEntry("levelFile", "");
		GameObject dropDown = entry.transform.Find("dropDown").gameObject;
		loadFileListButton file = Script<loadFileListButton>(entry);
		file.buttonOverlay = Overlay(entry);
		file.dropDownObject = dropDown;
		file.textMeshObject = entry.transform.Find("levelName").gameObject;
		file.loadButtonObject = MenuButton("loadButton", DropDownPoint(-1.5f, 0.1f), dropDown, "LOAD");
		Script<loadFileButton>(file.loadButtonObject).buttonOverlay = Overlay(file.loadButtonObject);
		file.deleteButtonObject = MenuButton("deleteButton", DropDownPoint(1.5f, 0.1f), dropDown, "DELETE");
		Script<deleteFileButton>(file.deleteButtonObject).buttonOverlay = Overlay(file.deleteButtonObject);
		file.areYouSureObject = Local(Text("deleteText", Vector3.zero, "DELETE THIS LEVEL?", dropDown).gameObject, DropDownPoint(0, -0.3f));
		file.yesButtonObject = MenuButton("yesDeleteButton", DropDownPoint(-1.5f, 0.1f), dropDown, "YES");
		Script<yesDeleteFileButton>(file.yesButtonObject).buttonOverlay = Overlay(file.yesButtonObject);
		file.noButtonObject = MenuButton("noDeleteButton", DropDownPoint(1.5f, 0.1f), dropDown, "NO");
		Script<noDeleteFileButton>(file.noButtonObject).buttonOverlay = Overlay(file.noButtonObject);
		// As with the save list, the prefab is made only after its buttons and text are wired.
		manager.fileButtonPrefab = Prefab(entry);

		CancelButton();
	}

	// A file in a list, built at the origin. The lists turn their entries over (Euler(180, 0, 0)), so an entry's local +y is down the
	// screen and its local -z is away from the camera: its drop-down waits behind it and slides down below it.
	static GameObject ListEntry(string name, string text) {
		// The entry is built at the origin, so the world positions given to its children equal
		// their positions relative to the entry.
		GameObject entry = Box(name, Vector3.zero, new Vector3(6, 1.4f, 0.2f), 0);
		// The overlay has to be the first child added, because Overlay returns GetChild(0).
		Visual(name + "Overlay", Vector3.zero, entry).renderer.enabled = false;
		Text("levelName", Vector3.zero, text, entry);
		GameObject dropDown = Visual("dropDown", new Vector3(0, 0, -0.01f), entry);
		// Squashing the drop-down's y scale to 0.87 also scales every point placed inside it with
		// DropDownPoint.
		dropDown.transform.localScale = new Vector3(1, 0.87f, 1);
		return entry;
	}

	// A point in a drop-down: x across, y down from its middle in its own units.
	static Vector3 DropDownPoint(float x, float y) { return new Vector3(x, y, 0.01f); }

	// Something placed at a point in its parent's own units.
	static GameObject Local(GameObject go, Vector3 position) {
		// This sets a local position, so with a null parent it is the same as a world position.
		go.transform.localPosition = position;
		return go;
	}

	// A button that the player clicks: its collider, its hidden overlay (first child) and its label.
	static GameObject MenuButton(string name, Vector3 position, GameObject parent, string label) {
		// The box is built at the origin and then moved with Local. The given position is
		// therefore in the parent's units, or in world units when the parent is null.
		GameObject button = Local(Box(name, Vector3.zero, new Vector3(2.6f, 0.4f, 0.1f), 0, parent), position);
		// The overlay and label use the button's world position after the move, so they land on
		// the button wherever its parent is.
		Visual(name + "Overlay", button.transform.position, button).renderer.enabled = false;
		Text(name + "Label", button.transform.position, label, button);
		return button;
	}

	/// <summary>
	/// This works only for objects whose first child is the overlay, as ListEntry and MenuButton
	/// build them.
	/// </summary>
	static GameObject Overlay(GameObject button) { return button.transform.GetChild(0).gameObject; }

	static void CancelButton() {
		// With no parent, (0, -4.9, -1) is a world point below the list.
		GameObject button = MenuButton("cancelButton", new Vector3(0, -4.9f, -1), null, "CANCEL");
		Script<cancelButton>(button).buttonOverlay = Overlay(button);
	}

	// the level code screens: a text box, with import and paste (and the dialogs the screen slides over to), or uneditable with copy

	void LevelCode(bool export) {
		// The export flag makes the box uneditable with only a copy button. Otherwise the screen
		// gets import and paste buttons plus the two import dialogs.
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		GameObject screen = Obj("codeScreen", Vector3.zero);
		Text("codeTitle", new Vector3(0, 3, 0), export ? "EXPORT LEVEL" : "IMPORT LEVEL", screen);
		importTextBox box = Script<importTextBox>(Obj("textBox", Vector3.zero, screen));
		box.guiSkin = Skin();
		box.selectionColor = Color.gray;
		box.cursorColor = Color.gray;
		box.uneditable = export;

		if (export) {
			GameObject copy = MenuButton("copyButton", new Vector3(0, -3, 0), screen, "COPY");
			copyButton copier = Script<copyButton>(copy);
			copier.textScript = box;
			copier.buttonOverlay = Overlay(copy);
			// The shadow is 0.05 right, 0.05 down and 0.1 farther back than the message. Both
			// start fully transparent through Color.clear.
			copier.successMessageShadowObject = Text("copiedShadow", new Vector3(0.05f, -4.05f, 0.1f), "COPIED!", screen).gameObject;
			copier.successMessageShadowObject.GetComponent<TextMesh>().color = Color.clear;
			copier.successMessageObject = Text("copiedMessage", new Vector3(0, -4, 0), "COPIED!", screen).gameObject;
			copier.successMessageObject.GetComponent<TextMesh>().color = Color.clear;
			// Returning here means an export screen has none of the import parts below.
			return;
		}

		GameObject import = MenuButton("importButton", new Vector3(1.6f, -3, 0), screen, "IMPORT");
		importButton importer = Script<importButton>(import);
		importer.parentObject = screen;
		importer.textScript = box;
		importer.buttonOverlay = Overlay(import);
		importer.fileHandlingScript = Script<fileHandling>(screen);
		// The box and the import button refer to each other.
		box.importButtonScript = importer;

		GameObject paste = MenuButton("pasteButton", new Vector3(-1.6f, -3, 0), screen, "PASTE");
		pasteButton paster = Script<pasteButton>(paste);
		paster.textScript = box;
		paster.buttonOverlay = Overlay(paste);

		// The dialog's Obj and Text children use world points, so its text is placed at x 16
		// directly. The retry button goes through MenuButton's Local instead, so (0, -1, 0)
		// becomes world (16, -1, 0).
		importer.invalidDialog = Obj("invalidDialog", new Vector3(16, 0, 0), screen);
		Text("invalidText", new Vector3(16, 1, 0), "INVALID LEVEL CODE", importer.invalidDialog);
		GameObject retry = MenuButton("invalidCodeButton", new Vector3(0, -1, 0), importer.invalidDialog, "TRY AGAIN");
		invalidCodeButton retrier = Script<invalidCodeButton>(retry);
		retrier.buttonOverlay = Overlay(retry);
		retrier.importButtonScript = importer;

		importer.validDialog = Obj("validDialog", new Vector3(16, 0, 0), screen);
		Text("validText", new Vector3(16, 1, 0), "LEVEL IMPORTED!", importer.validDialog);
	}
}
