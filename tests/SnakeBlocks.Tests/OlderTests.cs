// The older builder and game (jobs 9 and 10), the info screens (job 11) and the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests run the builder and game that read the older level format. The level string is given
/// to the game through the "loadedLevel" pref, and the results are checked through cube positions,
/// prefs, labels and Runtime.errors.
/// </summary>
public class OlderTests {
	/// <summary>
	/// The builder's message when starts and targets don't pair up. It is checked both in the log
	/// and as a drawn label.
	/// </summary>
	const string Unpaired = "Some of your snakes don't have targets, or some of your targets don't have snakes!";
	// SELECTED and TOOL where BEGIN LEVEL, drawn over their middles, does not cover them
	const string Selected = "click 190 1111", Tool = "click 470 1111";

	// a level as the builder writes it: header, then the 5x5x5 blocks at 20 + z + 5y + 25x, then "2" (a test from the editor)
	static string Level(int snakes, params (int x, int y, int z, char c)[] blocks) {
		char[] grid = new string('A', 125).ToCharArray();
		// For example, (3, 0, 0) is index 75 and (4, 4, 4) is 124, the last cell.
		foreach (var b in blocks) grid[b.z + 5 * b.y + 25 * b.x] = b.c;
		// The header is nine zeros, the snake count digit, a "1" and nine zeros: 20 characters in
		// all. The level is 146 characters long with the final "2".
		return "000000000" + snakes + "1000000000" + new string(grid) + "2";
	}

	static Game Older(string level) {
		Game game = new Game();
		// The string contains letters, so "pref" stores it as a string and not as an int.
		game.Run("pref loadedLevel " + level, "load loadLevel");
		return game;
	}

	static builderCube CubeAt(Vector3 position) {
		// Returns null when no cube stands exactly there. Assert.True/False read that through the
		// object's bool conversion.
		return Object.FindObjectsOfType<builderCube>().FirstOrDefault(c => c.transform.position == position);
	}

	[Fact]
	public void OlderBuilderBuildsALevelAndBeginsIt() {
		Game game = new Game("levelEditor");
		game.Run("tap floor 2 2 top", "tap cube top");
		Assert.True(CubeAt(new Vector3(2, 1, 2)));
		// The remover deletes the stacked cube and leaves the wall under it.
		game.Run(Tool, "press Remover", "tap cube top", Tool, "press Adder");
		Assert.False(CubeAt(new Vector3(2, 1, 2)));
		Assert.True(CubeAt(new Vector3(2, 0, 2)).wallBlock);

		// Only a start has been placed, so BEGIN LEVEL logs the Unpaired message and PLAY draws it
		// as a label.
		game.Run(Selected, "press BLUESTART", "tap floor 1 0 top", "press BEGIN LEVEL");
		Assert.Contains(Unpaired, game.output);
		game.Run("press PLAY");
		Assert.Contains("label: " + Unpaired, game.Shown());
		game.Run("press OK, SORRY", Selected, "press BLUETARGET", "tap floor 3 0 top", "press TEXTURE", "press COLOR", "press BACKGROUND", "press FLOATING");
		Material wall = CubeAt(new Vector3(2, 0, 2)).renderer.material;
		Assert.Equal("diagonal", wall.mainTexture.name);
		Assert.Equal(game.Find<colorSwitcher>().darkColor, wall.color);
		Assert.Equal(game.Find<backgroundSwitcher>().greenColor, Camera.main.backgroundColor);
		Assert.False(game.Find<floatingSwitcher>().floorObject.renderer.enabled);
		builderCubeData built = game.Find<builderCubeData>();
		// The blue block count is written as two digits at characters 10 and 11 of the stored
		// level.
		Assert.Equal(built.addZeroes(built.numBlueBlocks), PlayerPrefs.GetString("loadedLevel").Substring(10, 2));

		game.Run("press BEGIN LEVEL");
		Assert.Equal("loadLevel", Runtime.sceneName);
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("blueStart(Clone)").transform.position);
		Assert.Equal(new Vector3(3, 0, 0), GameObject.Find("blueTarget(Clone)").transform.position);
		levelData data = game.Find<levelData>();
		Assert.Equal(levelData.blockType.WALL, data.blockArray[2, 0, 2]);
		Assert.Equal(levelData.blockType.NOTHING, data.blockArray[2, 1, 2]);
		Assert.Equal(levelData.blockTextureType.DIAGONAL, data.blockTexture);
		Assert.Equal(levelData.backgroundType.GREEN, data.backgroundColor);
		Assert.True(data.floating);
		Assert.Empty(Runtime.errors);

		// With a start and target paired, PLAY goes straight to loadLevel.
		game = new Game("levelEditor");
		game.Run(Selected, "press BLUESTART", "tap floor 1 0 top", Selected, "press BLUETARGET", "tap floor 3 0 top", "press PLAY");
		Assert.Equal("loadLevel", Runtime.sceneName);
		Assert.True(GameObject.Find("blueTarget(Clone)"));
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void OlderGameRetractsPausesAndWins() {
		Game game = Older(Level(1, (1, 0, 0, 'C'), (3, 0, 0, 'H')));
		// The counter label reads 18 after one step, and 19 again once blueIcon pulls the head
		// back to (1, 0, 0).
		game.Run("drag blueHead 80 55");
		Assert.Contains("label: 18", game.Shown());
		game.Run("press blueIcon");
		Assert.Contains("label: 19", game.Shown());
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("blueHead").transform.position);

		game.Run("press optionsTexture", "press buttonTexMute", "press buttonTexResume");
		Assert.Equal(1, PlayerPrefs.GetInt("muted"));
		Assert.True(GameObject.Find("sounds1").GetComponent<AudioSource>().mute);
		game.Run("drag blueHead 80 55", "press optionsTexture", "press buttonTexResetLevel");
		Assert.Contains("label: 19", game.Shown());

		game.Run("drag blueHead 150 100");
		Assert.True(game.Find<cubeArray>().won);
		Assert.Contains(GUI.drawn, i => i.kind == "texture" && i.text == "winImage");
		game.Run("press nextButtonTexture");
		Assert.Equal("levelEditor", Runtime.sceneName);

		game.Run("load loadLevel", "press optionsTexture", "press buttonTexLevelSelect");
		Assert.Equal("levelEditor", Runtime.sceneName);
		Assert.Empty(Runtime.errors);

		string story = Level(1, (1, 0, 0, 'C'), (3, 0, 0, 'H'));
		// Replacing the final "2" with "0" sends the next button to the story's gameLevel with
		// level 1 in STORY mode, instead of back to levelEditor.
		game = Older(story.Substring(0, 145) + "0");
		game.Run("drag blueHead 150 100", "press nextButtonTexture", "wait 5");
		Assert.Equal("gameLevel", Runtime.sceneName);
		Assert.Equal(levels.getLevelData(1), PlayerPrefs.GetString("levelString"));
		Assert.Equal("STORY", PlayerPrefs.GetString("levelMode"));
	}

	[Fact]
	public void InfoScreensShowTheirTextAndGoBack() {
		Game game = new Game("newMenu");
		game.Run("wait 2", "press LEARN", "wait 2");
		Assert.Equal("helpMenu", Runtime.sceneName);
		Assert.Contains("Click  and  drag  the  snake  heads", game.Shown());
		game.Run("press back", "wait 1");
		Assert.Equal("mainMenu", Runtime.sceneName);
		foreach (string screen in new[] { "OPTIONS", "ABOUT" }) {
			game.Run("wait 2", "press " + screen, "wait 2");
			Assert.Contains("label: Nothin' here yet...", game.Shown());
			game.Run("press back", "wait 1");
			Assert.Equal("mainMenu", Runtime.sceneName);
		}
		game.Run("wait 2", "press QUIT SNAKES", "wait 1");
		Assert.Equal("quit", Runtime.sceneName);
		Assert.True(Runtime.quit);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void LevelCompleteNeedsASnakeAndPairedTargets() {
		new Game("levelEditor");
		builderCubeTool tool = Object.FindObjectsOfType<builderCubeTool>()[0];
		builderCubeData data = tool.GetComponent<builderCubeData>();
		Assert.Equal("You need to have at least one snake!", data.testLevelComplete());
		// Target only: still no snake. Adding a blue start leaves it unpaired. Adding a blue
		// target is still unpaired while the green target exists. Removing the green target clears
		// the message.
		tool.changeBlockType(levelData.blockType.GREENTARGET, true);
		Assert.Equal("You need to have at least one snake!", data.testLevelComplete());
		tool.changeBlockType(levelData.blockType.BLUESTART, true);
		Assert.Equal(Unpaired, data.testLevelComplete());
		tool.changeBlockType(levelData.blockType.BLUETARGET, true);
		Assert.Equal(Unpaired, data.testLevelComplete());
		tool.changeBlockType(levelData.blockType.GREENTARGET, false);
		Assert.Equal(string.Empty, data.testLevelComplete());
		// With one blue start placed, another is refused while a green start is allowed.
		Assert.False(tool.canBuild(levelData.blockType.BLUESTART));
		Assert.True(tool.canBuild(levelData.blockType.GREENSTART));
	}

	[Fact]
	public void BuilderCubesStayInsideTheGrid() {
		Game game = new Game("levelEditor");
		// The floor cubes sit at y -1, so these two are opposite corners.
		builderCube corner = CubeAt(new Vector3(0, -1, 0)), far = CubeAt(new Vector3(4, -1, 4));
		Assert.False(corner.addAdjacentCube(levelData.blockType.WALL, builderCube.axis.XNEG));
		Assert.False(corner.addAdjacentCube(levelData.blockType.WALL, builderCube.axis.ZNEG));
		Assert.False(corner.addAdjacentCube(levelData.blockType.WALL, builderCube.axis.YNEG));
		Assert.False(far.addAdjacentCube(levelData.blockType.WALL, builderCube.axis.XPOS));
		Assert.False(far.addAdjacentCube(levelData.blockType.WALL, builderCube.axis.ZPOS));
		builderCube top = corner;
		// Stacks walls from y 0 up to y 4. A sixth at y 5 is refused, leaving five non-floor
		// cubes.
		for (int y = 0; y < 5; y++) {
			Assert.True(top.addAdjacentCube(levelData.blockType.WALL, builderCube.axis.YPOS));
			top = CubeAt(new Vector3(0, y, 0));
		}
		Assert.False(top.addAdjacentCube(levelData.blockType.WALL, builderCube.axis.YPOS));
		Assert.Equal(5, Object.FindObjectsOfType<builderCube>().Count(c => !c.floor));
		corner.deleteCube();
		top.deleteCube();
		// After a wait, the deleted wall is gone, while the floor cube survives its delete.
		game.Run("wait 0.1");
		Assert.True(corner);
		Assert.False(top);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void OlderSnakeIsStoppedByWallsSnakesAndTheGridEdge() {
		Game game = Older(Level(2, (0, 0, 0, 'C'), (1, 0, 0, 'B'), (0, 0, 1, 'D'), (4, 4, 4, 'H'), (4, 4, 0, 'I')));
		snake blue = GameObject.Find("blueStart(Clone)").GetComponent<snake>();
		// Every drag toward the wall, the green head or the grid edge leaves the snake at one
		// block. Only the upward drag grows it to (0, 1, 0).
		foreach (string move in new[] { "80 55", "-80 -55", "-80 55", "80 -55", "0 -100" }) {
			game.Run("drag blueHead " + move);
			Assert.Equal(1, blue.blockListIndex);
		}
		game.Run("drag blueHead 0 100");
		Assert.Equal(2, blue.blockListIndex);
		Assert.Equal(new Vector3(0, 1, 0), blue.endPointPosition);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void OlderLevelIsWonWhenEveryTargetHoldsItsColour() {
		Game game = Older(Level(2, (0, 0, 0, 'C'), (4, 0, 0, 'D'), (0, 0, 4, 'H'), (4, 0, 4, 'I')));
		cubeArray array = game.Find<cubeArray>();
		game.Run("wait 0.1");
		Assert.False(array.won);
		// Setting both target cells to 1 does not win. The level is won only once (4, 0, 4) holds
		// 2, so each target needs its own value.
		array.array[0, 0, 4] = 1;
		array.array[4, 0, 4] = 1;
		game.Run("wait 0.1");
		Assert.False(array.won);
		array.array[4, 0, 4] = 2;
		game.Run("wait 0.1");
		Assert.True(array.won);
	}
}
