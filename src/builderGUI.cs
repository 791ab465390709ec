/*
 * Draws the level editor's interface with Unity's immediate-mode GUI: four square buttons across
 * the top, four across the bottom, and below them whichever menu currentOpenMenu names. OnGUI
 * redraws all three parts on every GUI pass. A click only changes currentOpenMenu or another
 * component's state, and the next pass draws the result. Menus slide in through getYOffset, which
 * reads smoothingTimer. Update advances that timer, and resetSmoothers sets it back to zero when a
 * menu opens. Menu choices act on builderCubeTool, builderCubeData and the switcher components,
 * each fetched with GetComponent, so they must sit on this same GameObject.
 */
using UnityEngine;

public class builderGUI : MonoBehaviour {

	public enum guiButton{NOTHING, FILE, BLOCKTYPE, BLOCKTOOL, PLAY, TEXTURE, COLOR, BACKGROUND, FLOATING};
	/// <summary>
	/// Picks the menu that drawMenu draws, with NOTHING meaning none; each bar button toggles its
	/// own value in and out of NOTHING.
	/// </summary>
	public guiButton currentOpenMenu;

	/// <summary>
	/// Time since the open menu started sliding in, capped at 1 by Update; getYOffset turns it into
	/// the menu's vertical position.
	/// </summary>
	float smoothingTimer;

	void drawTopBar(){

		// Each bar button is a square a quarter of the screen width wide, so on an 800-pixel-wide
		// screen each is 200 by 200.
		int buttonSize = Screen.width/4;
		if (GUI.Button(new Rect(0,0,buttonSize,buttonSize),"FILE")) {
			// Pressing the button of the menu already open closes it; any other press restarts the
			// slide and opens this menu instead.
			if (currentOpenMenu==guiButton.FILE) {
				currentOpenMenu=guiButton.NOTHING;
			} else {
				resetSmoothers();
				currentOpenMenu=guiButton.FILE;
			}
		}

		// Shown only while the adding tool is chosen; with the deleting tool the second slot of
		// the bar stays empty.
		if (GetComponent<builderCubeTool>().selectedTool==builderCubeTool.toolType.ADDER) {
			if (GUI.Button(new Rect(buttonSize,0,buttonSize,buttonSize),"SELECTED")) {
				if (currentOpenMenu==guiButton.BLOCKTYPE) {
					currentOpenMenu=guiButton.NOTHING;
				} else {
					resetSmoothers();
					currentOpenMenu=guiButton.BLOCKTYPE;
				}
			}
		}

		if (GUI.Button(new Rect(buttonSize*2,0,buttonSize,buttonSize),"TOOL")) {
			if (currentOpenMenu==guiButton.BLOCKTOOL) {
				currentOpenMenu=guiButton.NOTHING;
			} else {
				resetSmoothers();
				currentOpenMenu=guiButton.BLOCKTOOL;
			}
		}

		if (GUI.Button(new Rect(buttonSize*3,0,buttonSize,buttonSize),"PLAY")) {
			if (currentOpenMenu==guiButton.PLAY) {
				currentOpenMenu=guiButton.NOTHING;
			} else {
				resetSmoothers();
				currentOpenMenu=guiButton.PLAY;
			}
		}

	}

	void drawBottomBar(){

		// Same quarter-width squares, placed flush with the bottom edge of the screen.
		int buttonSize = Screen.width/4;
		if (GUI.Button(new Rect(0,Screen.height-buttonSize,buttonSize,buttonSize),"TEXTURE")) {
			// The switcher runs on every click of this button, whether the click opens the menu or
			// closes it.
			GetComponent<textureSwitcher>().switchAllTextures();
			if (currentOpenMenu==guiButton.TEXTURE) {
				currentOpenMenu=guiButton.NOTHING;
			} else {
				resetSmoothers();
				currentOpenMenu=guiButton.TEXTURE;
			}
		}

		if (GUI.Button(new Rect(buttonSize,Screen.height-buttonSize,buttonSize,buttonSize),"COLOR")) {
			GetComponent<colorSwitcher>().switchAllColors();
			if (currentOpenMenu==guiButton.COLOR) {
				currentOpenMenu=guiButton.NOTHING;
			} else {
				resetSmoothers();
				currentOpenMenu=guiButton.COLOR;
			}
		}

		if (GUI.Button(new Rect(buttonSize*2,Screen.height-buttonSize,buttonSize,buttonSize),"BACKGROUND")) {
			GetComponent<backgroundSwitcher>().switchBackground();
			if (currentOpenMenu==guiButton.BACKGROUND) {
				currentOpenMenu=guiButton.NOTHING;
			} else {
				resetSmoothers();
				currentOpenMenu=guiButton.BACKGROUND;
			}
		}

		if (GUI.Button(new Rect(buttonSize*3,Screen.height-buttonSize,buttonSize,buttonSize),"FLOATING")) {
			GetComponent<floatingSwitcher>().switchFloating();
			if (currentOpenMenu==guiButton.FLOATING) {
				currentOpenMenu=guiButton.NOTHING;
			} else {
				resetSmoothers();
				currentOpenMenu=guiButton.FLOATING;
			}
		}

	}

	void drawMenu(){

		// While nothing is open the timer is held at zero every pass, so the next menu slides from
		// its start even when the last one was closed without resetSmoothers.
		if (currentOpenMenu==guiButton.NOTHING) {
			resetSmoothers();
		} else if (currentOpenMenu==guiButton.FILE) {
			drawFileMenu();
		} else if (currentOpenMenu==guiButton.BLOCKTYPE) {
			drawBlockTypeMenu();
		} else if (currentOpenMenu==guiButton.BLOCKTOOL) {
			drawBlockToolMenu();
		} else if (currentOpenMenu==guiButton.PLAY) {
			drawPlayMenu();
		} else if (currentOpenMenu==guiButton.TEXTURE) {
			drawTextureMenu();
		} else if (currentOpenMenu==guiButton.COLOR) {
			drawColorMenu();
		} else if (currentOpenMenu==guiButton.BACKGROUND) {
			drawBackgroundMenu();
		} else if (currentOpenMenu==guiButton.FLOATING) {
			drawFloatingMenu();
		}

	}

	void resetSmoothers(){

		smoothingTimer=0;

	}

	void drawFileMenu(){

		// Full-width rows, each a sixth of the screen width tall, stacked downward from the
		// sliding offset.
		int buttonSize = Screen.width/6;
		int yOffset = getYOffset(-Screen.width/3,Screen.width/3);
		if (GUI.Button(new Rect(0,yOffset,Screen.width,buttonSize),"Test level")) {
			// Refreshes the level data before asking testLevelComplete for a problem message; an
			// empty message means the level passes and the loadLevel scene is loaded.
			GetComponent<builderCubeData>().updateString(0,0,0);
			string checkString = GetComponent<builderCubeData>().testLevelComplete();
			if (checkString==string.Empty) {
				Application.LoadLevel("loadLevel");
			}
		}
		if (GUI.Button(new Rect(0,yOffset+buttonSize,Screen.width,buttonSize),"New level")) {
			print ("New level");
		}
		if (GUI.Button(new Rect(0,yOffset+buttonSize*2,Screen.width,buttonSize),"Save level")) {
			print ("Save level");
		}
		if (GUI.Button(new Rect(0,yOffset+buttonSize*3,Screen.width,buttonSize),"Load level")) {
			print ("Load level");
		}
		if (GUI.Button(new Rect(0,yOffset+buttonSize*4,Screen.width,buttonSize),"Quit to menu")) {
			print ("Quit to menu");
		}
		
	}

	void drawBlockTypeMenu(){

		int buttonSize = Screen.width/6;
		int yOffset = getYOffset(-Screen.width/3,Screen.width/3);
		// Start buttons sit at xOffset and one button further right, and targets at 2.5 and 3.5
		// buttons. On a 600-pixel screen the button is 100 and xOffset is 75, so the columns land
		// at 75, 175, 325 and 425.
		int xOffset = Screen.width/8;
		// Each choice stores the block type on builderCubeTool and closes the menu. WALL sits
		// alone on the top row, and the coloured rows start half a button lower.
		if (GUI.Button(new Rect(xOffset+buttonSize*0,yOffset+buttonSize*0,buttonSize,buttonSize),"WALL")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.WALL;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*0,yOffset+buttonSize*1+buttonSize/2,buttonSize,buttonSize),"BLUESTART")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.BLUESTART;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*1,yOffset+buttonSize*1+buttonSize/2,buttonSize,buttonSize),"GREENSTART")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.GREENSTART;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*0,yOffset+buttonSize*2+buttonSize/2,buttonSize,buttonSize),"ORANGESTART")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.ORANGESTART;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*1,yOffset+buttonSize*2+buttonSize/2,buttonSize,buttonSize),"PURPLESTART")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.PURPLESTART;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*0,yOffset+buttonSize*3+buttonSize/2,buttonSize,buttonSize),"REDSTART")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.REDSTART;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}

		if (GUI.Button(new Rect(xOffset+buttonSize*2.5f,yOffset+buttonSize*1+buttonSize/2,buttonSize,buttonSize),"BLUETARGET")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.BLUETARGET;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*3.5f,yOffset+buttonSize*1+buttonSize/2,buttonSize,buttonSize),"GREENTARGET")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.GREENTARGET;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*2.5f,yOffset+buttonSize*2+buttonSize/2,buttonSize,buttonSize),"ORANGETARGET")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.ORANGETARGET;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*3.5f,yOffset+buttonSize*2+buttonSize/2,buttonSize,buttonSize),"PURPLETARGET")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.PURPLETARGET;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		
		if (GUI.Button(new Rect(xOffset+buttonSize*2.5f,yOffset+buttonSize*3+buttonSize/2,buttonSize,buttonSize),"REDTARGET")) {
			GetComponent<builderCubeTool>().selectedBlockType=levelData.blockType.REDTARGET;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}

	}

	void drawBlockToolMenu(){

		// Tool rows are a quarter of the screen width tall, taller than the file menu rows.
		int buttonSize = Screen.width/4;
		int yOffset = getYOffset(-Screen.width/3,Screen.width/3);
		if (GUI.Button(new Rect(0,yOffset,Screen.width,buttonSize),"Adder")) {
			GetComponent<builderCubeTool>().selectedTool=builderCubeTool.toolType.ADDER;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
		if (GUI.Button(new Rect(0,yOffset+buttonSize,Screen.width,buttonSize),"Remover")) {
			GetComponent<builderCubeTool>().selectedTool=builderCubeTool.toolType.DELETER;
			resetSmoothers();
			currentOpenMenu=guiButton.NOTHING;
		}
			
	}

	void drawPlayMenu(){

		int buttonSize = Screen.width/4;
		int yOffset = getYOffset(-Screen.width/3,Screen.width/3);
		// Runs on every pass while PLAY is open, so the level is rebuilt and checked each time,
		// and a passing level loads loadLevel at once without drawing anything.
		GetComponent<builderCubeData>().updateString(0,0,0);
		string checkString = GetComponent<builderCubeData>().testLevelComplete();
		if (checkString==string.Empty) {
			Application.LoadLevel("loadLevel");
		} else {
			// A non-empty result is the message shown to the player.
			GUI.Label(new Rect(0,yOffset,Screen.width,buttonSize),checkString);
			// Centred button a third of the screen wide; it only closes the menu, and drawMenu
			// then zeroes the timer.
			if (GUI.Button(new Rect(Screen.width/2-Screen.width/6,yOffset+buttonSize,Screen.width/3,buttonSize),"OK, SORRY")) {
				currentOpenMenu=guiButton.NOTHING;
			}
		}

	}

	void drawTextureMenu(){

	}

	void drawColorMenu(){
		
	}

	void drawBackgroundMenu(){
		
	}

	void drawFloatingMenu(){
		
	}

	/// <summary>
	/// Mathf.Lerp clamps its factor to 0..1. The factor here is the timer cubed times ten plus 0.2,
	/// so the menu starts a fifth of the way along and arrives when the timer reaches about 0.43.
	/// On a 600-pixel screen the ends are -200 and 200. At timer 0 this gives -120, at 0.3 it gives
	/// -200+400*0.47 = -12, and from about 0.43 on it stays at 200.
	/// </summary>
	int getYOffset(float yStart, float yEnd){
		return (int)Mathf.Lerp(yStart,yEnd,(smoothingTimer*smoothingTimer*smoothingTimer*10)+0.2f);
	}

	void OnGUI(){

		// Bars are drawn before the menu, so a bar click handled in this pass already changes
		// which menu is drawn in the same pass.
		drawTopBar();
		drawBottomBar();
		drawMenu();

	}

	void Update(){

		// Moves the timer toward 1 by one unit per second, so it saturates one second after a
		// reset.
		smoothingTimer = Mathf.MoveTowards(smoothingTimer,1,Time.deltaTime);

	}

}
