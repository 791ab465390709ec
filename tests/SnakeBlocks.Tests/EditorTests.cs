// Jobs 5-8 of DESIGN.md (the level editor, saving, loading, level codes) played through the example's scenes, and the rules they rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test makes a new Game, which gives a scratch directory and cleared prefs. It drives the
/// game with Player.Run commands, then checks scene names, level strings and files in Resources.
/// Most tests end by requiring Runtime.errors to be empty.
/// </summary>
public class EditorTests {
	/// <summary>
	/// The 20 characters that follow the 125 blocks: ten of style, then five two-character snake
	/// sizes, which here are all "-1".
	/// </summary>
	const string NoSnakes = "0000032500-1-1-1-1-1";

	// A level string: its blocks (the rest empty), then style and sizes, then its name.
	static string Level(string blocks, string name = "My Level", string style = NoSnakes) { return blocks.PadRight(125, 'A') + style + name; }

	// The blocks of a level, at their indexes (z + 5y + 25x).
	static string Blocks(params (int index, char block)[] blocks) {
		// Cells not given stay 'A'. For example, x 2, y 0, z 2 is index 2 + 0 + 50 = 52.
		char[] grid = new string('A', 125).ToCharArray();
		// When an index is given twice, the later block wins.
		foreach ((int index, char block) in blocks) grid[index] = block;
		return new string(grid);
	}

	/// <summary>
	/// The path is relative, so the file lands in the Resources of the directory the current Game
	/// made current.
	/// </summary>
	static void Save(int n, string level) { File.WriteAllText("Resources/CL" + n + ".snake", level); }

	/// <summary>
	/// Clicks an object reached by reference, such as a cube's "top" child, where a lookup by name
	/// can't single it out.
	/// </summary>
	static void ClickOn(Game g, GameObject go) {
		Vector3 p = g.player.ScreenPoint(go);
		g.player.Click(p.x, p.y);
	}

	/// <summary>
	/// Single throws unless exactly one load entry's level data ends with the name.
	/// </summary>
	static loadFileListButton Entry(string name) { return Object.FindObjectsOfType<loadFileListButton>().Single(e => e.levelData.EndsWith(name)); }

	[Fact]
	public void Job5_EditorPlacesBlocksSetsSizesAndStylePlaysAndComesBack() {
		// A head with no target keeps PLAY in buildLevel and shows the warning.
		Game g = new Game("mainMenu").Run("wait 2", "press CREATE", "wait 1", "press TOOLS", "press blueHead", "tap floor 1 0 top", "press PLAY >");
		Assert.Equal("buildLevel", Runtime.sceneName);
		Assert.Contains("label: You have a snake without a target!", g.Shown());

		g.Run("press PLAY >", "press TOOLS", "press blueTarget", "tap floor 3 0 top", "press TOOLS", "press wall", "tap floor 2 2 top");
		editorManager manager = g.Find<editorManager>();
		levelData data = manager.levelDataScript;
		// Tapping the top face of the wall at [2,0,2] stacks a wall above it at y 1.
		ClickOn(g, manager.editorCubeArray[2, 0, 2].transform.Find("top").gameObject);
		Assert.Equal(levelData.blockType.WALL, data.blockArray[2, 1, 2]);
		g.Run("press TOOLS", "press delete");
		ClickOn(g, manager.editorCubeArray[2, 1, 2].transform.Find("top").gameObject);
		// After the delete, three blocks remain: the head at floor 1 0 (25), the wall at floor 2 2
		// (52) and the target at floor 3 0 (75).
		Assert.Equal(Blocks((25, 'C'), (52, 'B'), (75, 'H')), data.levelString.Substring(0, 125));
		Assert.Equal(levelData.blockType.NOTHING, data.blockArray[2, 1, 2]);

		g.Run("press SIZES", "press +", "press +", "press SIZES", "press STYLE", "press TEXTURE", "press COLOR", "press SKY", "press FLOATING", "press STYLE");
		Assert.Equal("01111325102", data.levelString.Substring(125, 9) + data.levelString.Substring(135, 2));
		Assert.Equal("diagonalLight", manager.editorCubeArray[2, 0, 2].renderer.material.name);
		Assert.False(GameObject.Find("platformFloor").renderer.enabled);
		Assert.Equal(new Color(0.8f, 1, 0.8f), Camera.main.backgroundColor);

		// dragging with Alt held turns the light 10 degrees a step, from 325 on past 360 without losing the rest
		Input.SetKey(KeyCode.LeftAlt, true);
		// Player.Drag moves in 10 steps. At 10 degrees a step that is 100 degrees, and 325 + 100 =
		// 425 wraps to "065".
		g.player.Drag(new Vector3(50, 600), 50, 0);
		Input.SetKey(KeyCode.LeftAlt, false);
		Assert.Equal("065", data.levelString.Substring(130, 3));
		string level = data.levelString;

		g.Run("press PLAY >");
		Assert.Equal("gameLevel", Runtime.sceneName);
		g.Run("drag blueHead 120 90");
		Assert.True(g.Find<levelData>().won);
		g.Run("tap nextButton");
		Assert.Equal("buildLevel", Runtime.sceneName);
		// Winning and pressing next returns to the editor with the same level string, so the test
		// play doesn't alter the level.
		Assert.Equal(level, g.Find<levelData>().levelString);
		Assert.NotNull(GameObject.Find("blueEditorStart(Clone)"));
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void Job6_SaveWritesANewFileWithTheTypedNameThenOverwritesIt() {
		// With no saves yet, the first save becomes CL0. The typed "first" is stored as "FIRST".
		Game g = new Game("buildLevel").Run("press TOOLS", "press wall", "tap floor 0 0 top", "press FILE", "press SAVE");
		Assert.Equal("saveMenu", Runtime.sceneName);
		g.Run("tap newSaveFile", "type first", "tap saveButton");
		Assert.Equal("buildLevel", Runtime.sceneName);
		Assert.Equal(Level("B", "FIRST"), File.ReadAllText("Resources/CL0.snake"));

		g.Run("tap floor 4 4 top", "press FILE", "press SAVE");
		Assert.Contains("text levelName: FIRST", g.Shown());
		// Declining the overwrite once and then accepting rewrites CL0 in place: floor 4 4 adds
		// index 4 + 100 = 104, and no CL1 appears.
		g.Run("tap levelFile(Clone)", "tap dontOverwriteButton", "tap levelFile(Clone)", "tap overwriteButton");
		Assert.Equal("buildLevel", Runtime.sceneName);
		Assert.Equal(Level(Blocks((0, 'B'), (104, 'B')), "FIRST"), File.ReadAllText("Resources/CL0.snake"));
		Assert.False(File.Exists("Resources/CL1.snake"));
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void Job7_LoadListsTheSavedLevelsLoadsOneAndDeletesOneAfterYes() {
		Game g = new Game();
		// The files are written after Game has set the directory and before the load menu reads
		// them.
		Save(0, Level("B", "ALPHA"));
		Save(1, Level(Blocks((5, 'B')), "BETA"));
		g.Run("load buildLevel", "press FILE", "press LOAD");
		Assert.Equal("loadMenu", Runtime.sceneName);
		string shown = g.Shown();
		Assert.Contains("text levelName: ALPHA", shown);
		Assert.Contains("text levelName: BETA", shown);

		ClickOn(g, Entry("BETA").gameObject);
		g.Run("tap loadButton");
		Assert.Equal("buildLevel", Runtime.sceneName);
		Assert.Equal("BETA", g.Find<levelData>().levelName);
		// BETA's block at index 5 is z 0, y 1, x 0, so its wall stands at (0, 1, 0).
		Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("editorWall(Clone)").transform.position);

		g.Run("press FILE", "press LOAD");
		ClickOn(g, Entry("ALPHA").gameObject);
		g.Run("tap deleteButton", "tap noDeleteButton");
		Assert.True(File.Exists("Resources/CL1.snake"));
		// No keeps CL1. Yes deletes ALPHA, renumbers BETA down to CL0 and reloads the load menu
		// without ALPHA.
		g.Run("tap deleteButton", "tap yesDeleteButton");
		Assert.Equal("loadMenu", Runtime.sceneName);
		Assert.Equal(Level(Blocks((5, 'B')), "BETA"), File.ReadAllText("Resources/CL0.snake"));
		Assert.False(File.Exists("Resources/CL1.snake"));
		Assert.DoesNotContain("ALPHA", g.Shown());
		g.Run("tap cancelButton");
		Assert.Equal("buildLevel", Runtime.sceneName);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void Job8_ImportSavesValidCodesRejectsInvalidOnesAndExportCopiesTheEditorLevel() {
		string code = Level(Blocks((51, 'C'), (53, 'H')), "PASTED", "000001200103-1-1-1-1");
		// An invalid code writes no file, and closing the message leaves the typed text in the
		// box.
		Game g = new Game("importLevel").Run("type NOT A LEVEL", "tap importButton");
		Assert.Contains("text invalidText: INVALID LEVEL CODE", g.Shown());
		g.Run("tap invalidCodeButton");
		Assert.Contains("textArea: NOT A LEVEL", g.Shown());
		Assert.False(File.Exists("Resources/CL0.snake"));

		g.Run("clipboard " + code, "tap pasteButton");
		Assert.Contains("textArea: " + code, g.Shown());
		g.Run("tap importButton");
		Assert.Contains("text validText: LEVEL IMPORTED!", g.Shown());
		Assert.Equal(code, File.ReadAllText("Resources/CL0.snake"));

		string level = Level("B", "MINE");
		// "clipboard" alone sets the clipboard to the empty rest. After the copy it can only hold
		// the level if the copy put it there.
		g.Run("pref editorLevel " + level, "clipboard", "load exportLevel");
		Assert.Contains("textArea: " + level, g.Shown());
		g.Run("tap copyButton");
		Assert.Equal(level, TextEditor.clipboard);
		Assert.Contains("text copiedMessage: COPIED!", g.Shown());
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void CheckLevelValidNamesWhatIsWrong() {
		editorGUI gui = new editorGUI();
		// Blocks fill the first cells. An empty message means the level is accepted.
		Assert.Equal("You have duplicate snakes in your level!", gui.checkLevelValid(Level("CHC")));
		Assert.Equal("You have duplicate targets in your level!", gui.checkLevelValid(Level("CHH")));
		Assert.Equal("You have a snake without a target!", gui.checkLevelValid(Level("CHD")));
		Assert.Equal("You have a target without a snake!", gui.checkLevelValid(Level("CHI")));
		Assert.Equal("You need at least one snake and matching target!", gui.checkLevelValid(Level("BBB")));
		Assert.Equal("", gui.checkLevelValid(Level("CHLG")));
	}

	[Fact]
	public void SnakeSizesWrapAroundAndZeroMeansNone() {
		editorManager manager = new Game("buildLevel").Find<editorManager>();
		levelData data = manager.levelDataScript;
		Assert.Equal("0000000000", data.levelString.Substring(135, 10));
		// From 0, -1 gives 99, and +1 from 99 gives -1. "-1" is written as two characters, like
		// the other two-digit sizes.
		manager.addToSnakeSize(0, -1);
		Assert.Equal(99, data.numBlocks[0]);
		manager.addToSnakeSize(0, 1);
		Assert.Equal(-1, data.numBlocks[0]);
		Assert.Equal("-1", data.levelString.Substring(135, 2));
		manager.addToSnakeSize(0, 1);
		manager.addToSnakeSize(1, 1);
		manager.addToSnakeSize(1, -1);
		manager.addToSnakeSize(2, 7);
		Assert.Equal(new[] { 1, -1, 7, 0, 0 }, data.numBlocks);
		// The five sizes follow numBlocks order, two characters each, with the name right after.
		Assert.Equal("01-1070000My Level", data.levelString.Substring(135));
	}

	[Fact]
	public void FileIsValidRejectsBadCodesAndSavingWritesEmptySizesAsNone() {
		fileHandling files = new fileHandling();
		string good = Level("CH", "NAME", "000001200102-1-1-1-1");
		Assert.True(files.fileIsValid(good));
		// 145 characters (125 blocks and 20 of style and sizes) pass with no name. A 20-character
		// name passes; 21 characters, or 144 in all, fail.
		Assert.True(files.fileIsValid(good.Substring(0, 145)));
		Assert.True(files.fileIsValid(good.Substring(0, 145) + "TWENTY CHARACTERS!!!"));
		string[] bad = {
			"", good.Substring(0, 144), good.Substring(0, 145) + "TWENTY-ONE CHARACTERS",
			"M" + good.Substring(1), Level("CH", "NAME", "200001200102-1-1-1-1"), Level("CH", "NAME", "050001200102-1-1-1-1"),
			Level("CH", "NAME", "000201200102-1-1-1-1"), Level("CH", "NAME", "000003610102-1-1-1-1"), Level("CH", "NAME", "00000ABC0102-1-1-1-1"),
			Level("CH", "NAME", "000001202102-1-1-1-1"), Level("CH", "NAME", "000001200602-1-1-1-1"), Level("CH", "NAME", "0000012001xx-1-1-1-1"),
		};
		foreach (string level in bad) Assert.False(files.fileIsValid(level), level);
		// The sizes "05 00 00 00 00" are rewritten as "05-1-1-1-1": a zero size is saved as -1.
		Assert.Equal(Level("CH", "NAME", "000001200105-1-1-1-1"), files.stringDataAdjusted(Level("CH", "NAME", "00000120010500000000")));
	}

	[Fact]
	public void LoadListFollowsFileNumbersAndDeleteRenumbersTheFilesAbove() {
		Game g = new Game();
		for (int n = 0; n < 12; n++) Save(n, Level("B", "LEVEL" + n));
		g.Run("load loadMenu", "wait 0.1");
		loadFileListButton[] entries = Object.FindObjectsOfType<loadFileListButton>();
		Assert.Equal(12, entries.Length);
		// Each entry's shown name pairs with its own file number across all twelve files.
		foreach (loadFileListButton entry in entries) Assert.Equal("LEVEL" + entry.fileNum, entry.textMeshObject.GetComponent<TextMesh>().text);

		g.Find<fileHandling>().deleteSaveFile(3);
		Assert.Equal(11, g.Find<fileHandling>().findNumSaves());
		// Deleting CL3 shifts every later file down one: CL3 now holds LEVEL4 and CL10 holds
		// LEVEL11.
		for (int n = 0; n < 11; n++) Assert.Equal(Level("B", "LEVEL" + (n < 3 ? n : n + 1)), File.ReadAllText("Resources/CL" + n + ".snake"));
		Assert.Empty(Runtime.errors);
	}
}
