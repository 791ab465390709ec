/*
 * Draws the level editor's menus with Unity's immediate-mode GUI and animates their slide-in.
 * OnGUI draws the panel chosen by openMenu first, then the top and bottom bar buttons over it.
 * Clicks change openMenu, reset dropDownMenuTimer and call editorManager, levelData and
 * editorStyleController. Update advances the timer into dropDownMenuOffset, which each panel
 * subtracts from or adds to its Y position. Opening PLAY stores checkLevelValid's result in
 * levelErrorMessage; when that is empty, Update writes the level to PlayerPrefs and loads the game
 * scene, and otherwise the panel shows the message.
 */
using UnityEngine;

public class editorGUI : MonoBehaviour {

	//these public variables are set in the unity editor GUI
	public GUISkin editorSkin;
	public Texture2D blankButtonTexture;
	public Texture2D blankButtonTextureDown;
	public Texture2D largeBlankButtonTexture;
	public Texture2D largeBlankButtonTextureDown;
	public Texture2D smallBlankButtonTexture;
	public Texture2D smallBlankButtonTextureDown;
	public Texture2D[] tileImages;
	public Texture2D[] headIcons;
	public Texture2D[] targetIcons;
	public Texture2D wallIcon;
	public Texture2D deleteIcon;

	public levelData levelDataScript;
	public editorManager editorManagerScript;
	public editorStyleController editorStyleScript;

	/// <summary>
	/// Pixel distance a panel still has to travel. It runs from Screen.height at timer 0 down to 0
	/// at timer 1.
	/// </summary>
	private float dropDownMenuOffset; //for animations
	/// <summary>
	/// Kept at or below 1 by Update. Opening a panel sets it to 0.5, so the slide starts part way
	/// through the curve.
	/// </summary>
	private float dropDownMenuTimer; //for animations
	/// <summary>
	/// The non-empty default keeps Update from loading the game until checkLevelValid has returned
	/// an empty string. The value is only replaced when PLAY is opened.
	/// </summary>
	private string levelErrorMessage = "Error! Something went wrong..."; //to tell you if your level is invalid

	/// <summary>
	/// Only one panel can be open at a time. NOTHING means only the bar buttons are drawn.
	/// </summary>
	public editorMenu openMenu = editorMenu.NOTHING; //sort of a page system for GUI
	public enum editorMenu {
		NOTHING,
		FILE,
		TOOL,
		NUMBERS,
		STYLE,
		PLAY,
	}
	
	/// <summary>
	/// Reads the first 125 characters one at a time, so a shorter string makes Substring throw. C
	/// to G mark five snake heads and H to L their targets at the same index. Any other character
	/// is ignored. The first problem found is returned, and an empty string means the level passed.
	/// For example, one C and one H passes, but a second C returns the duplicate-snakes message as
	/// soon as it is reached.
	/// </summary>
	public string checkLevelValid(string levelString) { //chekcs if levels are invalid, and returns an error string
		// Index i records whether letter C+i (snakes) or H+i (targets) has been seen.
		bool[] snakeBool = new bool[5];
		bool[] targetBool = new bool[5];
		for (int i=0;i<125;i++) { //for each case
			string currentBlock = levelString.Substring(i, 1); //the block it's currently at...
			if (currentBlock == "C") {
				if (snakeBool[0]) {
					return "You have duplicate snakes in your level!";
				} else {
					snakeBool[0] = true;
				}
			} else if (currentBlock == "D") {
				if (snakeBool[1]) {
					return "You have duplicate snakes in your level!";
				} else {
					snakeBool[1] = true;
				}
			} else if (currentBlock == "E") {
				if (snakeBool[2]) {
					return "You have duplicate snakes in your level!";
				} else {
					snakeBool[2] = true;
				}
			} else if (currentBlock == "F") {
				if (snakeBool[3]) {
					return "You have duplicate snakes in your level!";
				} else {
					snakeBool[3] = true;
				}
			} else if (currentBlock == "G") {
				if (snakeBool[4]) {
					return "You have duplicate snakes in your level!";
				} else {
					snakeBool[4] = true;
				}
			} else if (currentBlock == "H") {
				if (targetBool[0]) {
					return "You have duplicate targets in your level!";
				} else {
					targetBool[0] = true;
				}
			} else if (currentBlock == "I") {
				if (targetBool[1]) {
					return "You have duplicate targets in your level!";
				} else {
					targetBool[1] = true;
				}
			} else if (currentBlock == "J") {
				if (targetBool[2]) {
					return "You have duplicate targets in your level!";
				} else {
					targetBool[2] = true;
				}
			} else if (currentBlock == "K") {
				if (targetBool[3]) {
					return "You have duplicate targets in your level!";
				} else {
					targetBool[3] = true;
				}
			} else if (currentBlock == "L") {
				if (targetBool[4]) {
					return "You have duplicate targets in your level!";
				} else {
					targetBool[4] = true;
				}
			}
		}
		bool snakeExists = false;
		for (int i=0;i<5;i++) {
			if (snakeBool[i]) {
				snakeExists = true;
			}
			if (snakeBool[i] && !targetBool[i]) {
				return "You have a snake without a target!";
			}
			if (!snakeBool[i] && targetBool[i]) {
				return "You have a target without a snake!";
			}
		}
		// Reached by a level with no head or target letters at all, such as one made only of
		// walls.
		if (!snakeExists) {
			return  "You need at least one snake and matching target!";
		}
		// Update compares against this empty value to decide whether to start the game.
		return string.Empty;
	}

	/// <summary>
	/// Cubic ease: t³ keeps the change small early and fast near the end. At t=0.5 it gives 0.125,
	/// so a panel is still 87.5% of the screen height away. Mathf.Lerp clamps t to 0..1.
	/// </summary>
	private float dropDownMovementEquation(float start, float end, float t) {
		return Mathf.Lerp(start, end, (t*t*t));
	}

	void OnGUI() {
		//variables and stuff, for convenience
		float screenHeight = Screen.height;

		//Create IMGUI GUI with Editor Skin
		GUI.skin = editorSkin;
		// Font sizes and button sizes scale with screen width and are set on the shared skin every
		// frame. For a 720-wide screen this gives a font of 48, buttonWidth 240 and buttonHeight
		// 144.
		GUI.skin.button.fontSize = Screen.width/15;
		GUI.skin.label.fontSize = Screen.width/15;
		int buttonWidth = Screen.width/3;
		int buttonHeight = Screen.width/5;

		//FILE MENU
		if (openMenu == editorMenu.FILE) {
			// Subtracting the offset starts the panel above its final spot, so it slides down into
			// place.
			int fileMenuY = Screen.height/6 - (int)dropDownMenuOffset;

			// Each background is drawn before its button so the label sits on top. The texture is
			// buttonWidth tall while rows step by buttonHeight, so each background runs under the
			// next row.
			GUI.DrawTexture(new Rect(0,fileMenuY,buttonWidth,buttonWidth),blankButtonTexture);
			// The menu closes before newLevel runs, so the panel is gone on the next frame.
			if (GUI.Button(new Rect(0,fileMenuY,buttonWidth,buttonHeight),"NEW")) {
				openMenu = editorMenu.NOTHING;
				editorManagerScript.newLevel();
			}

			GUI.DrawTexture(new Rect(0,fileMenuY+buttonHeight,buttonWidth,buttonWidth),blankButtonTexture);
			if (GUI.Button(new Rect(0,fileMenuY+buttonHeight,buttonWidth,buttonHeight),"LOAD")) {
				// Snake sizes are assigned before levelString is copied, so the stored string
				// carries them. LOAD, SAVE and Update's play path all write the same three keys,
				// which are then read by the scene that loads.
				editorManagerScript.assignSnakeSizes();
				PlayerPrefs.SetString("levelString",levelDataScript.levelString);
				PlayerPrefs.SetString("editorLevel",levelDataScript.levelString);
				PlayerPrefs.SetString("levelMode","EDITOR");
				Application.LoadLevel("loadMenu");
			}

			GUI.DrawTexture(new Rect(0,fileMenuY+buttonHeight*2,buttonWidth,buttonWidth),blankButtonTexture);
			if (GUI.Button(new Rect(0,fileMenuY+buttonHeight*2,buttonWidth,buttonHeight),"SAVE")) {
				// Same hand-off as LOAD; only the target scene differs.
				editorManagerScript.assignSnakeSizes();
				PlayerPrefs.SetString("levelString",levelDataScript.levelString);
				PlayerPrefs.SetString("editorLevel",levelDataScript.levelString);
				PlayerPrefs.SetString("levelMode","EDITOR");
				Application.LoadLevel("saveMenu");
			}

			GUI.DrawTexture(new Rect(0,fileMenuY+buttonHeight*3,buttonWidth,buttonWidth),blankButtonTexture);
			if (GUI.Button(new Rect(0,fileMenuY+buttonHeight*3,buttonWidth,buttonHeight),"QUIT")) {
				// Leaves for the main menu without writing anything to PlayerPrefs.
				Application.LoadLevel("mainMenu");
			}
		}

		//TOOL MENU
		if (openMenu == editorMenu.TOOL) {
			int toolMenuY = Screen.height/6 - (int)dropDownMenuOffset;
			// Two columns of half-width square buttons; the left column ends at the screen centre.
			// Rows step by buttonHeight*0.8, which is 115.2 px for a 144 px buttonHeight, while
			// the buttons are 120 px tall, so the rows overlap slightly.
			int leftColumnX = Screen.width/2 - buttonWidth/2;
			int rightColumnX = Screen.width/2;
			float rowSpacing = 0.8f;

			GUI.DrawTexture(new Rect(leftColumnX,toolMenuY,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			// Every tool button sets the block type the editor will place and closes the menu. Row
			// i pairs headIcons[i] on the left with targetIcons[i] on the right, so both arrays
			// need at least five entries.
			if (GUI.Button(new Rect(leftColumnX,toolMenuY,buttonWidth/2,buttonWidth/2),wallIcon)) {
				editorManagerScript.selectedBlockType = levelData.blockType.WALL;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(leftColumnX,toolMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumnX,toolMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),headIcons[0])) {
				editorManagerScript.selectedBlockType = levelData.blockType.BLUESTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(leftColumnX,toolMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumnX,toolMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),headIcons[1])) {
				editorManagerScript.selectedBlockType = levelData.blockType.GREENSTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(leftColumnX,toolMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumnX,toolMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),headIcons[2])) {
				editorManagerScript.selectedBlockType = levelData.blockType.ORANGESTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(leftColumnX,toolMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumnX,toolMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),headIcons[3])) {
				editorManagerScript.selectedBlockType = levelData.blockType.PURPLESTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(leftColumnX,toolMenuY+buttonHeight*5*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumnX,toolMenuY+buttonHeight*5*rowSpacing,buttonWidth/2,buttonWidth/2),headIcons[4])) {
				editorManagerScript.selectedBlockType = levelData.blockType.REDSTART;
				openMenu = editorMenu.NOTHING;
			}

			GUI.DrawTexture(new Rect(rightColumnX,toolMenuY,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			// Selecting NOTHING as the block type is how the delete tool works.
			if (GUI.Button(new Rect(rightColumnX,toolMenuY,buttonWidth/2,buttonWidth/2),deleteIcon)) {
				editorManagerScript.selectedBlockType = levelData.blockType.NOTHING;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,toolMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,toolMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),targetIcons[0])) {
				editorManagerScript.selectedBlockType = levelData.blockType.BLUETARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,toolMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,toolMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),targetIcons[1])) {
				editorManagerScript.selectedBlockType = levelData.blockType.GREENTARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,toolMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,toolMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),targetIcons[2])) {
				editorManagerScript.selectedBlockType = levelData.blockType.ORANGETARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,toolMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,toolMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),targetIcons[3])) {
				editorManagerScript.selectedBlockType = levelData.blockType.PURPLETARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,toolMenuY+buttonHeight*5*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,toolMenuY+buttonHeight*5*rowSpacing,buttonWidth/2,buttonWidth/2),targetIcons[4])) {
				editorManagerScript.selectedBlockType = levelData.blockType.REDTARGET;
				openMenu = editorMenu.NOTHING;
			}
		}

		//NUMBERS MENU
		if (openMenu == editorMenu.NUMBERS) {
			int numbersMenuY = Screen.height/6 - (int)dropDownMenuOffset;
			// All four columns hang off Screen.width/1.21 and are truncated to int. On a 720-wide
			// screen with buttonWidth 240 this gives tile 328, number 423, minus 475 and plus 595.
			int tileColumnX = (int)((Screen.width/1.21f)-buttonWidth/0.9f);
			int numberColumnX = (int)((Screen.width/1.21f)-buttonWidth/1.4f);
			int minusColumnX = (int)((Screen.width/1.21f)-buttonWidth/2);
			int plusColumnX = (int)((Screen.width/1.21f));
			float rowSpacing = 0.8f;
			float labelOffset = 0.07f;

			// Row i shows tileImages[i] and numBlocks[i], so both need at least five entries.
			for (int i=0;i<5;i++) {
				Rect tilePosition = new Rect(tileColumnX,numbersMenuY+buttonHeight*i*rowSpacing+buttonWidth/10,buttonWidth/3,buttonWidth/3);
				GUI.DrawTexture(tilePosition,tileImages[i]);
				//text label over tileImages to show block numbers
				Rect numberShadowPosition = new Rect(numberColumnX+buttonWidth/50,numbersMenuY+buttonHeight*i*rowSpacing+buttonWidth/50,buttonWidth/2,buttonWidth/2);
				Rect numberPosition = new Rect(numberColumnX,numbersMenuY+buttonHeight*i*rowSpacing,buttonWidth/2,buttonWidth/2);
				// The grey copy is drawn first, offset by buttonWidth/50, so the white number
				// lands over it as a drop shadow. The colour is set on the shared skin, so it
				// stays white after the loop until the next frame's shadow.
				GUI.skin.label.normal.textColor = new Color(0.4f,0.4f,0.4f);
				GUI.Label(numberShadowPosition,levelDataScript.numBlocks[i].ToString());
				GUI.skin.label.normal.textColor = Color.white;
				GUI.Label(numberPosition,levelDataScript.numBlocks[i].ToString());
			}

			//minus buttons
			GUI.DrawTexture(new Rect(minusColumnX,numbersMenuY,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(minusColumnX,numbersMenuY,buttonWidth/2,buttonWidth/2),"-")) {
				// The first argument is the row index, matching numBlocks[i] on the same row, and
				// the second is the change in size.
				editorManagerScript.addToSnakeSize(0,-1);
			}
			GUI.DrawTexture(new Rect(minusColumnX,numbersMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(minusColumnX,numbersMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),"-")) {
				editorManagerScript.addToSnakeSize(1,-1);
			}
			GUI.DrawTexture(new Rect(minusColumnX,numbersMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(minusColumnX,numbersMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),"-")) {
				editorManagerScript.addToSnakeSize(2,-1);
			}
			GUI.DrawTexture(new Rect(minusColumnX,numbersMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(minusColumnX,numbersMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),"-")) {
				editorManagerScript.addToSnakeSize(3,-1);
			}
			GUI.DrawTexture(new Rect(minusColumnX,numbersMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(minusColumnX,numbersMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),"-")) {
				editorManagerScript.addToSnakeSize(4,-1);
			}

			//plus buttons
			GUI.DrawTexture(new Rect(plusColumnX,numbersMenuY,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(plusColumnX,numbersMenuY,buttonWidth/2,buttonWidth/2),"+")) {
				editorManagerScript.addToSnakeSize(0,1);
			}
			GUI.DrawTexture(new Rect(plusColumnX,numbersMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(plusColumnX,numbersMenuY+buttonHeight*rowSpacing,buttonWidth/2,buttonWidth/2),"+")) {
				editorManagerScript.addToSnakeSize(1,1);
			}
			GUI.DrawTexture(new Rect(plusColumnX,numbersMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(plusColumnX,numbersMenuY+buttonHeight*2*rowSpacing,buttonWidth/2,buttonWidth/2),"+")) {
				editorManagerScript.addToSnakeSize(2,1);
			}
			GUI.DrawTexture(new Rect(plusColumnX,numbersMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(plusColumnX,numbersMenuY+buttonHeight*3*rowSpacing,buttonWidth/2,buttonWidth/2),"+")) {
				editorManagerScript.addToSnakeSize(3,1);
			}
			GUI.DrawTexture(new Rect(plusColumnX,numbersMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(plusColumnX,numbersMenuY+buttonHeight*4*rowSpacing,buttonWidth/2,buttonWidth/2),"+")) {
				editorManagerScript.addToSnakeSize(4,1);
			}
		}

		//STYLE MENU
		if (openMenu == editorMenu.STYLE) {
			// Adding the offset instead of subtracting it makes this panel start below its spot
			// and slide upward toward the STYLE button at the bottom.
			int styleMenuY = Screen.height/3 + (int)dropDownMenuOffset;

			GUI.DrawTexture(new Rect(0,styleMenuY,buttonWidth,buttonWidth),blankButtonTexture);
			if (GUI.Button(new Rect(0,styleMenuY,buttonWidth,buttonHeight),"TEXTURE")) {
				// Each style button cycles one levelData setting, then refreshStyle applies the
				// change to the scene.
				levelDataScript.cycleTexture();
				editorStyleScript.refreshStyle();
			}

			GUI.DrawTexture(new Rect(0,styleMenuY+buttonHeight,buttonWidth,buttonWidth),blankButtonTexture);
			if (GUI.Button(new Rect(0,styleMenuY+buttonHeight,buttonWidth,buttonHeight),"COLOR")) {
				levelDataScript.cycleBlockColor();
				editorStyleScript.refreshStyle();
			}

			GUI.DrawTexture(new Rect(0,styleMenuY+buttonHeight*2,buttonWidth,buttonWidth),blankButtonTexture);
			if (GUI.Button(new Rect(0,styleMenuY+buttonHeight*2,buttonWidth,buttonHeight),"SKY")) {
				levelDataScript.cycleBackground();
				editorStyleScript.refreshStyle();
			}

			GUI.DrawTexture(new Rect(0,styleMenuY+buttonHeight*3,buttonWidth,buttonWidth),blankButtonTexture);
			if (GUI.Button(new Rect(0,styleMenuY+buttonHeight*3,buttonWidth,buttonHeight),"FLOATING")) {
				levelDataScript.cycleFloating();
				editorStyleScript.refreshStyle();
			}
		}

		//PLAY MENU
		if (openMenu == editorMenu.PLAY) {
			// The message is shown only while Update has not yet loaded the game, which in
			// practice means the level failed its check.
			GUI.Label(new Rect(0,Screen.height/6 - (int)dropDownMenuOffset,Screen.width,buttonHeight*2),levelErrorMessage);
		}

		//PUT ICONS ONTOP
		if (openMenu == editorMenu.FILE) {
			// The bar is drawn after the panels, so the buttons stay on top of a panel sliding
			// beneath them. The Down texture marks the open menu.
			GUI.DrawTexture(new Rect(0,0,buttonWidth,buttonWidth),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(0,0,buttonWidth,buttonWidth),blankButtonTexture);
		}
		// Clicking the open menu's button closes it; clicking another button switches to that
		// menu. Only opening resets the timer, so closing is instant.
		if (GUI.Button(new Rect(0,0,buttonWidth,buttonHeight),"FILE")) {
			if(openMenu == editorMenu.FILE){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.FILE;
				dropDownMenuTimer = 0.5f;
			}
		}
		if (openMenu == editorMenu.TOOL) {
			GUI.DrawTexture(new Rect(buttonWidth,0,buttonWidth,buttonWidth),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(buttonWidth,0,buttonWidth,buttonWidth),blankButtonTexture);
		}
		if (GUI.Button(new Rect(buttonWidth,0,buttonWidth,buttonHeight),"TOOLS")) {
			if(openMenu == editorMenu.TOOL){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.TOOL;
				dropDownMenuTimer = 0.5f;
			}
		}
		if (openMenu == editorMenu.NUMBERS) {
			GUI.DrawTexture(new Rect(buttonWidth*2,0,buttonWidth,buttonWidth),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(buttonWidth*2,0,buttonWidth,buttonWidth),blankButtonTexture);
		}
		if (GUI.Button(new Rect(buttonWidth*2,0,buttonWidth,buttonHeight),"SIZES")) {
			if(openMenu == editorMenu.NUMBERS){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.NUMBERS;
				dropDownMenuTimer = 0.5f;
			}
		}
		if (openMenu == editorMenu.STYLE) {
			// STYLE sits at the bottom-left, one buttonHeight above the screen's lower edge.
			GUI.DrawTexture(new Rect(0,Screen.height-buttonHeight,buttonWidth,buttonWidth),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(0,Screen.height-buttonHeight,buttonWidth,buttonWidth),blankButtonTexture);
		}
		if (GUI.Button(new Rect(0,Screen.height-buttonHeight,buttonWidth,buttonHeight),"STYLE")) {
			if(openMenu == editorMenu.STYLE){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.STYLE;
				dropDownMenuTimer = 0.5f;
			}
		}

		if (openMenu == editorMenu.PLAY) {
			GUI.DrawTexture(new Rect(buttonWidth,Screen.height-buttonHeight,buttonWidth*2,buttonWidth),largeBlankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(buttonWidth,Screen.height-buttonHeight,buttonWidth*2,buttonWidth),largeBlankButtonTexture);
		}
		// PLAY spans two button widths next to STYLE.
		if (GUI.Button(new Rect(buttonWidth,Screen.height-buttonHeight,buttonWidth*2,buttonHeight),"      PLAY     >")) {
			if(openMenu == editorMenu.PLAY){
				openMenu = editorMenu.NOTHING;
			} else {
				// The level is checked once, on opening. Update reads the result on its next run
				// and either starts the game or leaves the message on screen.
				levelErrorMessage = checkLevelValid(levelDataScript.levelString);
				openMenu = editorMenu.PLAY;
				dropDownMenuTimer = 0.5f;
			}
		}


	}

	void Update() { //anim loop and shortcuts
		// The timer rises by 2 per second and is pinned at 1, so a slide starting from 0.5
		// finishes in 0.25 s.
		if (dropDownMenuTimer < 1) {
			dropDownMenuTimer += Time.deltaTime*2;
		} else {
			dropDownMenuTimer = 1;
		}
		// Recomputed every frame, even when no panel is open.
		dropDownMenuOffset = dropDownMovementEquation (Screen.height, 0, dropDownMenuTimer);
		// An empty message means the last check passed. The level is then handed to the game scene
		// through the same PlayerPrefs keys that LOAD and SAVE write.
		if (openMenu == editorMenu.PLAY && levelErrorMessage == string.Empty) {
			editorManagerScript.assignSnakeSizes();
			PlayerPrefs.SetString("levelString",levelDataScript.levelString);
			PlayerPrefs.SetString("editorLevel",levelDataScript.levelString);
			PlayerPrefs.SetString("levelMode","EDITOR");
			Application.LoadLevel("gameLevel");
		}

		//use mouse to rotate light while holding left alt
		if ((Input.GetKey(KeyCode.LeftAlt) && Input.GetMouseButton(0)) || Input.touchCount >= 3) {
			// Horizontal mouse movement, scaled by 20 and truncated to int, is added to the angle.
			// A single wrap keeps it in 0..359 as long as one frame's change stays under 360; for
			// example, 350 + 15 = 365 becomes 5.
			levelDataScript.lightAngle += (int)(Input.GetAxis("Mouse X")*20);
			if (levelDataScript.lightAngle >= 360) {
				levelDataScript.lightAngle -= 360;
			} else if (levelDataScript.lightAngle < 0) {
				levelDataScript.lightAngle += 360;
			}
			// Applies the new light angle to the scene.
			editorStyleScript.refreshStyle(); //function change light
		}
	}
}
