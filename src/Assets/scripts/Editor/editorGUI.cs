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

	private float dropDownMenuOffset; //for animations
	private float dropDownMenuTimer; //for animations
	private string levelErrorMessage = "Error! Something went wrong..."; //to tell you if your level is invalid

	public editorMenu openMenu = editorMenu.NOTHING; //sort of a page system for GUI
	public enum editorMenu {
		NOTHING,
		FILE,
		TOOL,
		NUMBERS,
		STYLE,
		PLAY,
	}
	
	public string checkLevelValid(string levelString) { //chekcs if levels are invalid, and returns an error string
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
		if (!snakeExists) {
			return  "You need at least one snake and matching target!";
		}
		return string.Empty;
	}

	private float dropDownMovementEquation(float yOneStart, float yZeroEnd, float inputDropT) {
		return Mathf.Lerp(yOneStart, yZeroEnd, (inputDropT*inputDropT*inputDropT));
	}

	void OnGUI() {
		//variables and stuff, for convenience
		float screenHeight = Screen.height;

		//Create IMGUI GUI with Editor Skin
		GUI.skin = editorSkin;
		GUI.skin.button.fontSize = Screen.width/15;
		GUI.skin.label.fontSize = Screen.width/15;
		int deckSize = Screen.width/3;
		int blockRange = Screen.width/5;

		//FILE MENU
		if (openMenu == editorMenu.FILE) {
			int yPos1 = Screen.height/6 - (int)dropDownMenuOffset;

			GUI.DrawTexture(new Rect(0,yPos1,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,yPos1,deckSize,blockRange),"NEW")) {
				openMenu = editorMenu.NOTHING;
				editorManagerScript.newLevel();
			}

			GUI.DrawTexture(new Rect(0,yPos1+blockRange,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,yPos1+blockRange,deckSize,blockRange),"LOAD")) {
				editorManagerScript.assignSnakeSizes();
				PlayerPrefs.SetString("levelString",levelDataScript.levelString);
				PlayerPrefs.SetString("editorLevel",levelDataScript.levelString);
				PlayerPrefs.SetString("levelMode","EDITOR");
				Application.LoadLevel("loadMenu");
			}

			GUI.DrawTexture(new Rect(0,yPos1+blockRange*2,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,yPos1+blockRange*2,deckSize,blockRange),"SAVE")) {
				editorManagerScript.assignSnakeSizes();
				PlayerPrefs.SetString("levelString",levelDataScript.levelString);
				PlayerPrefs.SetString("editorLevel",levelDataScript.levelString);
				PlayerPrefs.SetString("levelMode","EDITOR");
				Application.LoadLevel("saveMenu");
			}

			GUI.DrawTexture(new Rect(0,yPos1+blockRange*3,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,yPos1+blockRange*3,deckSize,blockRange),"QUIT")) {
				Application.LoadLevel("mainMenu");
			}
		}

		//TOOL MENU
		if (openMenu == editorMenu.TOOL) {
			int score = Screen.height/6 - (int)dropDownMenuOffset;
			int centerColumnX = Screen.width/2 - deckSize/2;
			int rightColumnX = Screen.width/2;
			float blockRange2 = 0.8f;

			GUI.DrawTexture(new Rect(centerColumnX,score,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(centerColumnX,score,deckSize/2,deckSize/2),wallIcon)) {
				editorManagerScript.selectedBlockType = levelData.blockType.WALL;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(centerColumnX,score+blockRange*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(centerColumnX,score+blockRange*blockRange2,deckSize/2,deckSize/2),headIcons[0])) {
				editorManagerScript.selectedBlockType = levelData.blockType.BLUESTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(centerColumnX,score+blockRange*2*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(centerColumnX,score+blockRange*2*blockRange2,deckSize/2,deckSize/2),headIcons[1])) {
				editorManagerScript.selectedBlockType = levelData.blockType.GREENSTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(centerColumnX,score+blockRange*3*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(centerColumnX,score+blockRange*3*blockRange2,deckSize/2,deckSize/2),headIcons[2])) {
				editorManagerScript.selectedBlockType = levelData.blockType.ORANGESTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(centerColumnX,score+blockRange*4*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(centerColumnX,score+blockRange*4*blockRange2,deckSize/2,deckSize/2),headIcons[3])) {
				editorManagerScript.selectedBlockType = levelData.blockType.PURPLESTART;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(centerColumnX,score+blockRange*5*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(centerColumnX,score+blockRange*5*blockRange2,deckSize/2,deckSize/2),headIcons[4])) {
				editorManagerScript.selectedBlockType = levelData.blockType.REDSTART;
				openMenu = editorMenu.NOTHING;
			}

			GUI.DrawTexture(new Rect(rightColumnX,score,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,score,deckSize/2,deckSize/2),deleteIcon)) {
				editorManagerScript.selectedBlockType = levelData.blockType.NOTHING;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,score+blockRange*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,score+blockRange*blockRange2,deckSize/2,deckSize/2),targetIcons[0])) {
				editorManagerScript.selectedBlockType = levelData.blockType.BLUETARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,score+blockRange*2*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,score+blockRange*2*blockRange2,deckSize/2,deckSize/2),targetIcons[1])) {
				editorManagerScript.selectedBlockType = levelData.blockType.GREENTARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,score+blockRange*3*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,score+blockRange*3*blockRange2,deckSize/2,deckSize/2),targetIcons[2])) {
				editorManagerScript.selectedBlockType = levelData.blockType.ORANGETARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,score+blockRange*4*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,score+blockRange*4*blockRange2,deckSize/2,deckSize/2),targetIcons[3])) {
				editorManagerScript.selectedBlockType = levelData.blockType.PURPLETARGET;
				openMenu = editorMenu.NOTHING;
			}
			GUI.DrawTexture(new Rect(rightColumnX,score+blockRange*5*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumnX,score+blockRange*5*blockRange2,deckSize/2,deckSize/2),targetIcons[4])) {
				editorManagerScript.selectedBlockType = levelData.blockType.REDTARGET;
				openMenu = editorMenu.NOTHING;
			}
		}

		//NUMBERS MENU
		if (openMenu == editorMenu.NUMBERS) {
			int blockColumn = Screen.height/6 - (int)dropDownMenuOffset;
			int leftColumn = (int)((Screen.width/1.21f)-deckSize/0.9f);
			int middleColumn = (int)((Screen.width/1.21f)-deckSize/1.4f);
			int leftColumn2 = (int)((Screen.width/1.21f)-deckSize/2);
			int rightColumn = (int)((Screen.width/1.21f));
			float blockRange2 = 0.8f;
			float labelOffset = 0.07f;

			for (int i=0;i<5;i++) {
				Rect tilePosition = new Rect(leftColumn,blockColumn+blockRange*i*blockRange2+deckSize/10,deckSize/3,deckSize/3);
				GUI.DrawTexture(tilePosition,tileImages[i]);
				//text label over tileImages to show block numbers
				Rect numberShadowPosition = new Rect(middleColumn+deckSize/50,blockColumn+blockRange*i*blockRange2+deckSize/50,deckSize/2,deckSize/2);
				Rect numberPosition = new Rect(middleColumn,blockColumn+blockRange*i*blockRange2,deckSize/2,deckSize/2);
				GUI.skin.label.normal.textColor = new Color(0.4f,0.4f,0.4f);
				GUI.Label(numberShadowPosition,levelDataScript.numBlocks[i].ToString());
				GUI.skin.label.normal.textColor = Color.white;
				GUI.Label(numberPosition,levelDataScript.numBlocks[i].ToString());
			}

			//minus buttons
			GUI.DrawTexture(new Rect(leftColumn2,blockColumn,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumn2,blockColumn,deckSize/2,deckSize/2),"-")) {
				editorManagerScript.addToSnakeSize(0,-1);
			}
			GUI.DrawTexture(new Rect(leftColumn2,blockColumn+blockRange*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumn2,blockColumn+blockRange*blockRange2,deckSize/2,deckSize/2),"-")) {
				editorManagerScript.addToSnakeSize(1,-1);
			}
			GUI.DrawTexture(new Rect(leftColumn2,blockColumn+blockRange*2*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumn2,blockColumn+blockRange*2*blockRange2,deckSize/2,deckSize/2),"-")) {
				editorManagerScript.addToSnakeSize(2,-1);
			}
			GUI.DrawTexture(new Rect(leftColumn2,blockColumn+blockRange*3*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumn2,blockColumn+blockRange*3*blockRange2,deckSize/2,deckSize/2),"-")) {
				editorManagerScript.addToSnakeSize(3,-1);
			}
			GUI.DrawTexture(new Rect(leftColumn2,blockColumn+blockRange*4*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(leftColumn2,blockColumn+blockRange*4*blockRange2,deckSize/2,deckSize/2),"-")) {
				editorManagerScript.addToSnakeSize(4,-1);
			}

			//plus buttons
			GUI.DrawTexture(new Rect(rightColumn,blockColumn,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumn,blockColumn,deckSize/2,deckSize/2),"+")) {
				editorManagerScript.addToSnakeSize(0,1);
			}
			GUI.DrawTexture(new Rect(rightColumn,blockColumn+blockRange*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumn,blockColumn+blockRange*blockRange2,deckSize/2,deckSize/2),"+")) {
				editorManagerScript.addToSnakeSize(1,1);
			}
			GUI.DrawTexture(new Rect(rightColumn,blockColumn+blockRange*2*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumn,blockColumn+blockRange*2*blockRange2,deckSize/2,deckSize/2),"+")) {
				editorManagerScript.addToSnakeSize(2,1);
			}
			GUI.DrawTexture(new Rect(rightColumn,blockColumn+blockRange*3*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumn,blockColumn+blockRange*3*blockRange2,deckSize/2,deckSize/2),"+")) {
				editorManagerScript.addToSnakeSize(3,1);
			}
			GUI.DrawTexture(new Rect(rightColumn,blockColumn+blockRange*4*blockRange2,deckSize/2,deckSize/2),smallBlankButtonTexture);
			if (GUI.Button(new Rect(rightColumn,blockColumn+blockRange*4*blockRange2,deckSize/2,deckSize/2),"+")) {
				editorManagerScript.addToSnakeSize(4,1);
			}
		}

		//STYLE MENU
		if (openMenu == editorMenu.STYLE) {
			int filePos = Screen.height/3 + (int)dropDownMenuOffset;

			GUI.DrawTexture(new Rect(0,filePos,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,filePos,deckSize,blockRange),"TEXTURE")) {
				levelDataScript.cycleTexture();
				editorStyleScript.refreshStyle();
			}

			GUI.DrawTexture(new Rect(0,filePos+blockRange,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,filePos+blockRange,deckSize,blockRange),"COLOR")) {
				levelDataScript.cycleBlockColor();
				editorStyleScript.refreshStyle();
			}

			GUI.DrawTexture(new Rect(0,filePos+blockRange*2,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,filePos+blockRange*2,deckSize,blockRange),"SKY")) {
				levelDataScript.cycleBackground();
				editorStyleScript.refreshStyle();
			}

			GUI.DrawTexture(new Rect(0,filePos+blockRange*3,deckSize,deckSize),blankButtonTexture);
			if (GUI.Button(new Rect(0,filePos+blockRange*3,deckSize,blockRange),"FLOATING")) {
				levelDataScript.cycleFloating();
				editorStyleScript.refreshStyle();
			}
		}

		//PLAY MENU
		if (openMenu == editorMenu.PLAY) {
			GUI.Label(new Rect(0,Screen.height/6 - (int)dropDownMenuOffset,Screen.width,blockRange*2),levelErrorMessage);
		}

		//PUT ICONS ONTOP
		if (openMenu == editorMenu.FILE) {
			GUI.DrawTexture(new Rect(0,0,deckSize,deckSize),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(0,0,deckSize,deckSize),blankButtonTexture);
		}
		if (GUI.Button(new Rect(0,0,deckSize,blockRange),"FILE")) {
			if(openMenu == editorMenu.FILE){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.FILE;
				dropDownMenuTimer = 0.5f;
			}
		}
		if (openMenu == editorMenu.TOOL) {
			GUI.DrawTexture(new Rect(deckSize,0,deckSize,deckSize),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(deckSize,0,deckSize,deckSize),blankButtonTexture);
		}
		if (GUI.Button(new Rect(deckSize,0,deckSize,blockRange),"TOOLS")) {
			if(openMenu == editorMenu.TOOL){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.TOOL;
				dropDownMenuTimer = 0.5f;
			}
		}
		if (openMenu == editorMenu.NUMBERS) {
			GUI.DrawTexture(new Rect(deckSize*2,0,deckSize,deckSize),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(deckSize*2,0,deckSize,deckSize),blankButtonTexture);
		}
		if (GUI.Button(new Rect(deckSize*2,0,deckSize,blockRange),"SIZES")) {
			if(openMenu == editorMenu.NUMBERS){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.NUMBERS;
				dropDownMenuTimer = 0.5f;
			}
		}
		if (openMenu == editorMenu.STYLE) {
			GUI.DrawTexture(new Rect(0,Screen.height-blockRange,deckSize,deckSize),blankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(0,Screen.height-blockRange,deckSize,deckSize),blankButtonTexture);
		}
		if (GUI.Button(new Rect(0,Screen.height-blockRange,deckSize,blockRange),"STYLE")) {
			if(openMenu == editorMenu.STYLE){
				openMenu = editorMenu.NOTHING;
			} else {
				openMenu = editorMenu.STYLE;
				dropDownMenuTimer = 0.5f;
			}
		}

		if (openMenu == editorMenu.PLAY) {
			GUI.DrawTexture(new Rect(deckSize,Screen.height-blockRange,deckSize*2,deckSize),largeBlankButtonTextureDown);
		} else {
			GUI.DrawTexture(new Rect(deckSize,Screen.height-blockRange,deckSize*2,deckSize),largeBlankButtonTexture);
		}
		if (GUI.Button(new Rect(deckSize,Screen.height-blockRange,deckSize*2,blockRange),"      PLAY     >")) {
			if(openMenu == editorMenu.PLAY){
				openMenu = editorMenu.NOTHING;
			} else {
				levelErrorMessage = checkLevelValid(levelDataScript.levelString);
				openMenu = editorMenu.PLAY;
				dropDownMenuTimer = 0.5f;
			}
		}


	}

	void Update() { //anim loop and shortcuts
		if (dropDownMenuTimer < 1) {
			dropDownMenuTimer += Time.deltaTime*2;
		} else {
			dropDownMenuTimer = 1;
		}
		dropDownMenuOffset = dropDownMovementEquation (Screen.height, 0, dropDownMenuTimer);
		if (openMenu == editorMenu.PLAY && levelErrorMessage == string.Empty) {
			editorManagerScript.assignSnakeSizes();
			PlayerPrefs.SetString("levelString",levelDataScript.levelString);
			PlayerPrefs.SetString("editorLevel",levelDataScript.levelString);
			PlayerPrefs.SetString("levelMode","EDITOR");
			Application.LoadLevel("gameLevel");
		}

		//use mouse to rotate light while holding left alt
		if ((Input.GetKey(KeyCode.LeftAlt) && Input.GetMouseButton(0)) || Input.touchCount >= 3) {
			levelDataScript.lightAngle += (int)(Input.GetAxis("Mouse X")*20);
			if (levelDataScript.lightAngle >= 360) {
				levelDataScript.lightAngle = 0;
			} else if (levelDataScript.lightAngle <= 0) {
				levelDataScript.lightAngle = 360;
			}
			editorStyleScript.refreshStyle(); //function change light
		}
	}
}
