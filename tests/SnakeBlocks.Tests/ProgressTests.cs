/*
 * Drives the game through its menus, level select and level scenes to check how progress is stored
 * and shown. Each level's state lives in PlayerPrefs under its name: 2 shows as a checked box, 1
 * as an empty box, and 0 or no key as a padlock labelled LOCKED. Won seeds those states, starts a
 * story level and finishes it through Win. Win writes each present snake's colour onto its target
 * and asks the level to check the board, so tests reach the won state without steering snakes. The
 * tests then follow the next button, the grid, the tutorial and the demo build from there.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests {
	/// <summary>
	/// Takes the text after the first 145 characters of a level's data, which the tests use both as
	/// the label shown for that level and as the PlayerPrefs key for its state.
	/// </summary>
	static string Name(int i) { return levels.getLevelData(i).Substring(145); }

	static Game Won(int levelNumber, params int[] states) {
		Game g = new Game();
		// Reads states as pairs of level index and stored state, e.g. Won(3, 3, 1, 4, 2) sets
		// level 3 to 1 and level 4 to 2; a trailing odd value is skipped by the i + 1 bound.
		for (int i = 0; i + 1 < states.Length; i += 2) PlayerPrefs.SetInt(Name(states[i]), states[i + 1]);
		// Story mode, the level number and the level data are all set before the scene starts, so
		// the level it loads is this one.
		PlayerPrefs.SetString("levelMode", "STORY");
		PlayerPrefs.SetInt("levelNumber", levelNumber);
		PlayerPrefs.SetString("levelString", levels.getLevelData(levelNumber));
		g.player.Start("gameLevel");
		return Win(g);
	}

	// fills each target with its snake's colour and lets the level check it
	static Game Win(Game g) {
		levelData data = g.Find<levelData>();
		// Five snake colours are indexed up from BLUESTART; a numBlocks entry below zero marks a
		// colour with no snake in this level, so its target is left as it is.
		for (int i = 0; i < 5; i++) {
			Vector3 t = data.targetPositions[i];
			if (data.numBlocks[i] >= 0) data.blockArray[(int)t.x, (int)t.y, (int)t.z] = levelData.blockType.BLUESTART + i;
		}
		// checkWin both decides the win and, as CheckWinUnlocksTheNextLockedLevelOfItsGroupOnly
		// shows, writes the new states of this and the next level.
		data.won = data.checkWin();
		// The one-second wait lets the level react to the win, such as showing the next button
		// callers go on to tap.
		return g.Run("wait 1");
	}

	[Fact]
	public void SplashMenuAndPacksLeadToALevel() {
		// Splash hands on to newMenu within five seconds; in the 2 SNAKES pack only its first
		// level starts open, and pressing a LOCKED entry keeps the player on levelSelect.
		Game g = new Game("splash").Run("wait 5");
		Assert.Equal("newMenu", Runtime.sceneName);
		g.Run("press PLAY SNAKES", "press 2 SNAKES");
		string pack = g.Shown();
		Assert.Contains("label: " + Name(10), pack);
		Assert.Contains("label: LOCKED", pack);
		g.Run("press LOCKED");
		Assert.Equal("levelSelect", Runtime.sceneName);
		// The level title shows before the level itself, and the four-second wait covers the
		// change to gameLevel.
		g.Run("press " + Name(10));
		Assert.Contains("text levelTitle: " + Name(10), g.Shown());
		g.Run("wait 4");
		Assert.Equal("gameLevel", Runtime.sceneName);
		Assert.Equal(Name(10), g.Find<levelData>().levelName);
		Assert.Equal(10, PlayerPrefs.GetInt("levelNumber"));
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void GridOpensTheLevelItNamesAndNextGoesOnEvenAfterTheEditor() {
		// Grid buttons count from one, so pressing 12 opens level index 11, even with levelMode
		// left at EDITOR; after a win, next still opens index 12.
		Game g = new Game("levelSelectGrid").Run("pref levelMode EDITOR", "press 12");
		Assert.Contains("text levelTitle: " + Name(11), g.Shown());
		g.Run("wait 4");
		Assert.Equal(Name(11), g.Find<levelData>().levelName);
		Assert.Equal(11, PlayerPrefs.GetInt("levelNumber"));
		Win(g).Run("tap nextButton");
		Assert.Contains("text levelTitle: " + Name(12), g.Shown());
	}

	[Fact]
	public void WinningALevelMarksItBeatenUnlocksTheNextAndNextOpensIt() {
		Game g = new Game("levelSelect").Run("press 2 SNAKES", "press " + Name(10), "wait 4");
		// Grows both snakes of level 10 onto their targets cell by cell, so this win comes from
		// real moves rather than from Win.
		g.Grow("greenStart", -1, 0, 0).Grow("greenStart", -1, 0, 0);
		for (int i = 0; i < 4; i++) g.Grow("greenStart", 0, 1, 0);
		g.Grow("redStart", 0, 0, 1);
		for (int i = 0; i < 3; i++) g.Grow("redStart", 1, 0, 0);
		g.Grow("redStart", 0, 1, 0).Grow("redStart", 0, 0, -1);
		Assert.True(g.Find<levelData>().won);
		g.Run("tap nextButton");
		Assert.Contains("text levelTitle: " + Name(11), g.Shown());
		g.Run("load levelSelect", "press 2 SNAKES");
		string[] pack = g.Shown().Split('\n');
		// Each pack entry lists its texture line above its label, so the checked texture just
		// before level 10 marks it beaten, and the empty texture two lines after it belongs to
		// level 11, now open.
		int first = System.Array.IndexOf(pack, "  label: " + Name(10));
		Assert.Equal("  texture: checkboxChecked", pack[first - 1]);
		Assert.Equal("  texture: checkboxEmpty", pack[first + 2]);
		Assert.Equal("  label: " + Name(11), pack[first + 3]);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void CheckWinUnlocksTheNextLockedLevelOfItsGroupOnly() {
		// Level 3 is open and level 4 already beaten, so winning 3 opens level 5, the next one
		// still locked.
		Won(3, 3, 1, 4, 2);
		Assert.Equal(1, PlayerPrefs.GetInt(Name(5)));
		// Winning 8 with 9 beaten marks 8 as 2 but leaves 10 at 0, since 10 starts the next group.
		Won(8, 8, 1, 9, 2);
		Assert.Equal(2, PlayerPrefs.GetInt(Name(8)));
		Assert.Equal(0, PlayerPrefs.GetInt(Name(10)));
	}

	[Fact]
	public void NextAtTheEndOfAGroupGoesBackToTheMenu() {
		// Level 9 ends its group, so next returns to newMenu with menuLocation 1snakes; a CUSTOM
		// level does the same with customSnakes.
		Game g = Won(9);
		g.Run("tap nextButton");
		Assert.Equal("newMenu", Runtime.sceneName);
		Assert.Equal("1snakes", PlayerPrefs.GetString("menuLocation"));

		g = new Game().Run("pref levelMode CUSTOM", "pref levelString " + levels.getLevelData(4), "load gameLevel");
		Win(g).Run("tap nextButton");
		Assert.Equal("newMenu", Runtime.sceneName);
		Assert.Equal("customSnakes", PlayerPrefs.GetString("menuLocation"));
	}

	[Fact]
	public void PackShowsStatesAndRResetsAndUUnlocks() {
		Game g = new Game();
		// Level 0 beaten and level 1 open; key U then opens every level of the pack, and key R
		// returns level 0 to an empty box and hides level 1 behind LOCKED again.
		PlayerPrefs.SetInt(Name(0), 2);
		PlayerPrefs.SetInt(Name(1), 1);
		g.player.Start("levelSelect");
		g.Run("press 1 SNAKE");
		string shown = g.Shown();
		Assert.Contains("texture: checkboxChecked\n  label: " + Name(0), shown);
		Assert.Contains("texture: checkboxEmpty\n  label: " + Name(1), shown);
		Assert.Contains("texture: padlock\n  label: LOCKED", shown);
		g.Run("key U", "load levelSelect", "press 1 SNAKE");
		Assert.DoesNotContain("LOCKED", g.Shown());
		g.Run("key R", "load levelSelect", "press 1 SNAKE");
		shown = g.Shown();
		Assert.Contains("texture: checkboxEmpty\n  label: " + Name(0), shown);
		Assert.DoesNotContain(Name(1), shown);

		// a tap whose finger drifts a little is still a tap, in the list of packs and in a pack
		g.Run("load levelSelect");
		// The pack button is drawn with the label "1   SNAKE", which the exact match in
		// DriftingTap must use.
		DriftingTap(g, "1   SNAKE");
		DriftingTap(g, Name(0));
		Assert.Contains("text levelTitle: " + Name(0), g.Shown());
	}

	// presses a drawn label while the finger moves 100 pixels down the screen
	static void DriftingTap(Game g, string label) {
		Rect r = GUI.drawn.First(i => i.text == label).rect;
		// GUI rects count y from the top while the drag point counts from the bottom, so y is
		// flipped with Screen.height and set at the label's middle, 10 pixels in from its left
		// edge.
		g.player.Drag(new Vector3(r.x + 10, Screen.height - r.y - r.height / 2), 0, -100);
	}

	[Fact]
	public void TutorialShowsItsStepsInOrderToTheEnd() {
		Game g = new Game();
		PlayerPrefs.SetInt(Name(0), 1);
		PlayerPrefs.SetInt("levelNumber", 0);
		// The tutorial board is given as raw level data; level 0 is set open so the test can check
		// afterwards that the tutorial leaves its state unchanged.
		string tutorial = "AAAAAAAAAAAAAAAAAAAAAAAAAAAHAAAAAAAAAAAAAAAAAAAAAAABBBAABBBAABBBAAAAAAAAAAAAACAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA100003250006-1-1-1-1TUTORIAL";
		PlayerPrefs.SetString("levelMode", "TUTORIAL");
		PlayerPrefs.SetString("levelString", tutorial);
		g.player.Start("gameLevel");
		Assert.Contains("Click and drag the snake head", g.Shown());
		g.Run("tap tutorialContinueButton");
		Assert.Contains("Each snake can only be a certain length", g.Shown());
		g.Run("tap tutorialContinueButton");
		Assert.Contains("press backspace", g.Shown());
		g.Run("tap tutorialContinueButton");
		Assert.DoesNotContain("tutorialText", g.Shown());
		// The same six moves win the board twice: after the first win two more steps are shown,
		// and after the second the tutorial button leads to tutorialComplete.
		for (int round = 0; round < 2; round++) {
			g.Grow("blueStart", 0, 0, -1).Grow("blueStart", 0, 0, -1).Grow("blueStart", -1, 0, 0).Grow("blueStart", -1, 0, 0).Grow("blueStart", 0, 0, 1).Grow("blueStart", 0, 0, 1);
			Assert.True(g.Find<levelData>().won);
			Assert.Contains("text tutorialContinueText:", g.Shown());
			g.Run("tap tutorialButton");
			if (round == 1) break;
			Assert.Contains("To rotate the camera use the arrow keys", g.Shown());
			g.Run("tap tutorialContinueButton");
			Assert.Contains("Press the eye button", g.Shown());
			g.Run("tap tutorialContinueButton");
		}
		Assert.Equal("tutorialComplete", Runtime.sceneName);
		Assert.Equal(1, PlayerPrefs.GetInt(Name(0)));
		Assert.False(PlayerPrefs.HasKey(Name(1)));
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void DemoOpensOnlyTheFirstFourLevelsOfAPackAndItsPromosGoOn() {
		// The second argument starts a demo build; with levels 0 to 9 all open, scrolling the pack
		// reveals a FULL VERSION ONLY entry that stays on levelSelect when pressed.
		Game g = new Game(null, true);
		for (int i = 0; i < 10; i++) PlayerPrefs.SetInt(Name(i), 1);
		g.player.Start("levelSelect");
		g.Run("press 1 SNAKE", "drag 320 100 0 900");
		Assert.Contains("label: FULL   VERSION   ONLY", g.Shown());
		g.Run("press FULL VERSION ONLY");
		Assert.Equal("levelSelect", Runtime.sceneName);
		// Level 3 is the fourth and last playable level of the demo pack, so next after it goes
		// through demoPromo1.
		g.Run("press " + Name(3), "wait 4");
		Win(g).Run("tap nextButton");
		// demoPromo1 hands straight on to the first level of the next pack
		Assert.Contains("text levelTitle: " + Name(10), g.Shown());
		Assert.Equal(10, PlayerPrefs.GetInt("levelNumber"));
		// demoPromo2 likewise opens level 20, while demoPromo4 returns to levelSelect.
		g.player.Start("demoPromo2");
		Assert.Contains("text levelTitle: " + Name(20), g.Shown());
		g.player.Start("demoPromo4");
		Assert.Equal("levelSelect", Runtime.sceneName);
	}
}
