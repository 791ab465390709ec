/*
 * Plays single levels in gameLevel and checks the rules for growing snakes, retracting them,
 * winning and the in-level buttons. Play stores the level data, and a level number when one is
 * given, in PlayerPrefs before starting the scene. Most tests build small boards with Game.Level
 * from cell codes, a block count per colour where -1 means no snake, and a name. Moves are made
 * with Grow, which, as the block counts show, moves a named snake head by one cell along an axis.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests {
	/// <summary>
	/// Maps a colour index 0 to 4 onto its snake head's name, in the same order as the block-count
	/// arrays.
	/// </summary>
	static string Start(int i) { return "blueStart,greenStart,orangeStart,purpleStart,redStart".Split(',')[i]; }

	static Game Play(string level, int levelNumber = -1) {
		Game g = new Game();
		// A negative levelNumber leaves the stored number untouched.
		if (levelNumber >= 0) PlayerPrefs.SetInt("levelNumber", levelNumber);
		PlayerPrefs.SetString("levelString", level);
		g.player.Start("gameLevel");
		return g;
	}

	[Fact]
	public void PlayingAStoryLevelFromLevelSelectWinsIt() {
		Game g = new Game("levelSelect").Run("press 1 SNAKE", "press FIRST STEPS", "wait 5");
		Assert.Equal("gameLevel", Runtime.sceneName);
		g.Grow("blueStart", 0, 0, 1).Grow("blueStart", 0, 0, 1);
		Assert.True(g.Find<levelData>().won);
		Assert.Contains("text levelCompleteText:", g.Shown());
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void SnakeGrowsOnlyIntoFreeCellsInsideTheGridWhileItHasBlocks() {
		// With 2 blocks, a move to -x leaves the grid and a move to +x hits the wall at 1,0,0, so
		// neither spends a block; the three +z moves spend both blocks and the third is refused,
		// leaving 0,0,3 empty and the counter at 0.
		Game g = Play(Game.Level("C000 B100 H004", new[] { 2, -1, -1, -1, -1 }, "RULES"));
		levelData data = g.Find<levelData>();
		g.Grow("blueStart", -1, 0, 0).Grow("blueStart", 1, 0, 0);
		Assert.Equal(2, data.numBlocks[0]);
		Assert.Equal(levelData.blockType.WALL, data.blockArray[1, 0, 0]);
		g.Grow("blueStart", 0, 0, 1).Grow("blueStart", 0, 0, 1).Grow("blueStart", 0, 0, 1);
		Assert.Equal(0, data.numBlocks[0]);
		Assert.Equal(levelData.blockType.BLUESTART, data.blockArray[0, 0, 2]);
		Assert.Equal(levelData.blockType.NOTHING, data.blockArray[0, 0, 3]);
		Assert.Contains("text count: 0", g.Shown());
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void DraggingBackTheIconAndBackspaceRetractAndGiveBackTargets() {
		// Retracting off 0,0,1 restores the red target the snake covered, gives back its block and
		// leaves no blue snake block objects. After two more moves, snakeButton1 returns one
		// block, and Backspace brings the snake back to its start with all 4 blocks.
		Game g = Play(Game.Level("C000 L001 H004 G444 B443", new[] { 4, -1, -1, -1, 3 }, "RETRACT"));
		levelData data = g.Find<levelData>();
		g.Grow("blueStart", 0, 0, 1);
		Assert.Equal(levelData.blockType.BLUESTART, data.blockArray[0, 0, 1]);
		g.Grow("blueStart", 0, 0, -1);
		Assert.Equal(levelData.blockType.REDTARGET, data.blockArray[0, 0, 1]);
		Assert.Equal(4, data.numBlocks[0]);
		Assert.DoesNotContain(Runtime.Objects(), o => o.name.StartsWith("blueSnakeBlock"));
		g.Grow("blueStart", 0, 0, 1).Grow("blueStart", 0, 0, 1).Run("tap snakeButton1");
		Assert.Equal(3, data.numBlocks[0]);
		g.Run("key Backspace");
		Assert.Equal(4, data.numBlocks[0]);
		Assert.Equal(new Vector3(0, 0, 0), g.player.Find("blueStart").transform.position);
		// A second Backspace with the snake already at its start keeps the count at 4.
		g.Run("key Backspace");
		Assert.Equal(4, data.numBlocks[0]);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void LevelIsWonOnlyWhenEverySnakeRestsOnItsTarget() {
		// Blue on its target alone is no win; red must reach its own target too.
		Game g = Play(Game.Level("C000 H002 G400 L402", new[] { 2, -1, -1, -1, 4 }, "BOTH"));
		levelData data = g.Find<levelData>();
		g.Grow("blueStart", 0, 0, 1).Grow("blueStart", 0, 0, 1);
		Assert.False(data.won);
		Assert.DoesNotContain("levelCompleteText", g.Shown());
		g.Grow("redStart", 0, 0, 1).Grow("redStart", 0, 0, 1);
		Assert.True(data.won);
		// snakes of different lengths bounce out of step
		float[] bounces = Object.FindObjectsOfType<snakeHeadBounce>().Select(h => h.transform.position.y - h.snakeControllerScript.snakeHeads[h.snakeIndex].transform.position.y).ToArray();
		Assert.NotEqual(bounces[0], bounces[1]);
		// After the win, snakeButton5 leaves red on its target cell.
		g.Run("tap snakeButton5");
		Assert.Equal(levelData.blockType.REDSTART, data.blockArray[4, 0, 2]);
	}

	[Fact]
	public void HudTurnsTheCameraShowsThroughWallsMutesResetsAndAsksBeforeLeaving() {
		// Level 3's blue snake starts with 6 blocks: one move leaves 5 and reset restores 6.
		// RightArrow turns the camera rig to 270 degrees within a second, and leaving through
		// levelSelect asks first: no keeps the level open, yes goes to newMenu.
		Game g = Play(levels.getLevelData(3), 3);
		g.Run("key RightArrow", "wait 1");
		Assert.Equal(270, Mathf.Round(GameObject.Find("cameraRig").transform.eulerAngles.y));
		g.Run("tap visibilityButton");
		Assert.True(g.Find<buildWallMesh>().invisible);
		g.Grow("blueStart", 0, 0, 1);
		Assert.Equal(5, g.Find<levelData>().numBlocks[0]);
		g.Run("tap optionsButton", "tap muteButton");
		Assert.Contains("text muteText: UNMUTE", g.Shown());
		Assert.True(g.Find<audioController>().muted);
		g.Run("tap resetButton");
		Assert.Equal(6, g.Find<levelData>().numBlocks[0]);
		g.Run("tap optionsButton", "tap levelSelectButton");
		Assert.Contains("text areYouSureText: ARE YOU SURE?", g.Shown());
		g.Run("tap noButton");
		Assert.Contains("text resetButtonLabel: RESET", g.Shown());
		g.Run("tap levelSelectButton", "tap yesButton");
		Assert.Equal("newMenu", Runtime.sceneName);
		Assert.Empty(Runtime.errors);
	}
}
