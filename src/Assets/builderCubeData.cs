/*
 * Holds the editor's level model, a 5 by 5 by 5 grid of block types, along with its 146-character
 * text encoding. The encoding starts with a 20-character header of style settings and counts, then
 * has one letter per cell, and ends with one character at index 145. updateString refreshes the
 * whole header from colorSwitcher, textureSwitcher, backgroundSwitcher, floatingSwitcher and the
 * counters, rewrites one cell, and saves the result to PlayerPrefs. testLevelComplete uses the
 * placed flags kept by builderCubeTool to check the level.
 */
using UnityEngine;

public class builderCubeData : MonoBehaviour {

	/// <summary>
	/// Indexed [x, y, z]; created in Awake by clearArray, so it is null before then.
	/// </summary>
	public levelData.blockType[,,] blockArray;

	public string levelString;

	public levelData.colorType blockColor;
	public levelData.blockTextureType blockTexture;

	public levelData.colorType groundColor;
	public levelData.colorType wallColor;
	public levelData.backgroundType backgroundColor;
	
	public int lightAngle;

	public bool floating;

	/// <summary>
	/// Changed by builderCubeTool.changeBlockType; written as a single character at index 9.
	/// </summary>
	public int numSnakes = 0;

	public int numBlueBlocks = 0;
	public int numGreenBlocks = 0;
	public int numOrangeBlocks = 0;
	public int numPurpleBlocks = 0;
	public int numRedBlocks = 0;



	/// <summary>
	/// Returns an error message, or an empty string when the level passes. The XOR is true when
	/// exactly one of a colour's start and target is placed, so a colour with neither placed
	/// passes.
	/// </summary>
	public string testLevelComplete() {
		if (numSnakes < 1) {
			return "You need to have at least one snake!";
		} else if ((GetComponent<builderCubeTool>().blueStartPlaced ^ GetComponent<builderCubeTool>().blueTargetPlaced) == true) {
			return "Some of your snakes don't have targets, or some of your targets don't have snakes!";
		} else if ((GetComponent<builderCubeTool>().greenStartPlaced ^ GetComponent<builderCubeTool>().greenTargetPlaced) == true) {
			return "Some of your snakes don't have targets, or some of your targets don't have snakes!";
		} else if ((GetComponent<builderCubeTool>().orangeStartPlaced ^ GetComponent<builderCubeTool>().orangeTargetPlaced) == true) {
			return "Some of your snakes don't have targets, or some of your targets don't have snakes!";
		} else if ((GetComponent<builderCubeTool>().purpleStartPlaced ^ GetComponent<builderCubeTool>().purpleTargetPlaced) == true) {
			return "Some of your snakes don't have targets, or some of your targets don't have snakes!";
		} else if ((GetComponent<builderCubeTool>().redStartPlaced ^ GetComponent<builderCubeTool>().redTargetPlaced) == true) {
			return "Some of your snakes don't have targets, or some of your targets don't have snakes!";
		} else {
			return string.Empty;
		}
	}

	/// <summary>
	/// Resets the grid to NOTHING and the string to the default header, 125 'A' cells and a final
	/// '1'; 20 + 125 + 1 gives 146 characters.
	/// </summary>
	void clearArray() {
		int maxHeight = 5;

		blockArray = new levelData.blockType[maxHeight, maxHeight, maxHeight];
		for (int x = 0; x < maxHeight; x++) {
			for (int y = 0; y < maxHeight; y++) {
				for (int z = 0; z < maxHeight; z++) {
					blockArray[x, y, z] = levelData.blockType.NOTHING;
				}
			}
		}

		levelString = "00000040001010101010";
		for (int x = 0; x < 125; x++) {
			levelString += "A";
		}
		levelString += "1";
	}
	
	void Awake() {
		clearArray();
	}



	/// <summary>
	/// Swaps one character; only the first character of the replacement is used.
	/// </summary>
	string replaceCharAt(string inputString, int index, string character) {
		char[] myCharArray = inputString.ToCharArray();
		myCharArray[index] = character.ToCharArray()[0];
		
		return new string(myCharArray);
	}

	/// <summary>
	/// Two-digit form for the header: 7 gives "07", 42 gives "42", and 150 is capped to "99".
	/// </summary>
	public string addZeroes(int input) {
		string returnString = input.ToString();

		if (input < 10) {
			returnString = "0" + returnString;
		}

		if (input > 99) {
			returnString = "99";
		}

		return returnString;
	}

	/// <summary>
	/// Rebuilds every header field from the current editor state, then rewrites only cell (x, y,
	/// z), so callers pass the cell that just changed.
	/// </summary>
	public void updateString(int x, int y, int z) {
		
		// Block colour is light for setups 0 and 2, and walls and ground below are light for 0 and
		// 3. So setup 2 gives light blocks on dark walls and ground, and setup 3 the reverse.
		if (GetComponent<colorSwitcher>().currentSetup == 0 || GetComponent<colorSwitcher>().currentSetup == 2) {
			blockColor = levelData.colorType.LIGHT;
		} else {
			blockColor = levelData.colorType.DARK;
		}
		levelString = replaceCharAt(levelString, 0, ((int)blockColor).ToString());
		
		blockTexture = (levelData.blockTextureType)GetComponent<textureSwitcher>().currentTexture;
		levelString = replaceCharAt(levelString, 1, ((int)blockTexture).ToString());
		
		if (GetComponent<colorSwitcher>().currentSetup == 0 || GetComponent<colorSwitcher>().currentSetup == 3) {
			wallColor = levelData.colorType.LIGHT;
			groundColor = levelData.colorType.LIGHT;
		} else {
			wallColor = levelData.colorType.DARK;
			groundColor = levelData.colorType.DARK;
		}
		levelString = replaceCharAt(levelString, 2, ((int)groundColor).ToString());
		levelString = replaceCharAt(levelString, 3, ((int)wallColor).ToString());
		
		backgroundColor = GetComponent<backgroundSwitcher>().currentBackgroundType;
		levelString = replaceCharAt(levelString, 4, ((int)backgroundColor).ToString());
		
		// The sign is dropped and the value padded to three digits: 7 gives "007", 45 gives "045",
		// 120 stays "120"; the digits fill indices 5 to 7.
		string lightAngleString = Mathf.Abs(lightAngle).ToString();
		
		if (Mathf.Abs(lightAngle) < 100) {
			lightAngleString = "0" + lightAngleString;
		}
		
		if (Mathf.Abs(lightAngle) < 10) {
			lightAngleString = "0" + lightAngleString;
		}
		
		levelString = replaceCharAt(levelString, 5, lightAngleString.Substring(0, 1));
		levelString = replaceCharAt(levelString, 6, lightAngleString.Substring(1, 1));
		levelString = replaceCharAt(levelString, 7, lightAngleString.Substring(2, 1));

		if (GetComponent<floatingSwitcher>().floating) {
			floating = true;
		} else {
			floating = false;
		}

		string floatingString = "0";
		if (floating) {
			floatingString = "1";
		}

		levelString = replaceCharAt(levelString, 8, floatingString);
		// The snake count fills index 9; the blue, green, orange, purple and red block counts take
		// two digits each at indices 10 to 19.
		levelString = replaceCharAt(levelString, 9, numSnakes.ToString());
		levelString = replaceCharAt(levelString, 10, addZeroes(numBlueBlocks).Substring(0, 1));
		levelString = replaceCharAt(levelString, 11, addZeroes(numBlueBlocks).Substring(1, 1));

		levelString = replaceCharAt(levelString, 12, addZeroes(numGreenBlocks).Substring(0, 1));
		levelString = replaceCharAt(levelString, 13, addZeroes(numGreenBlocks).Substring(1, 1));

		levelString = replaceCharAt(levelString, 14, addZeroes(numOrangeBlocks).Substring(0, 1));
		levelString = replaceCharAt(levelString, 15, addZeroes(numOrangeBlocks).Substring(1, 1));

		levelString = replaceCharAt(levelString, 16, addZeroes(numPurpleBlocks).Substring(0, 1));
		levelString = replaceCharAt(levelString, 17, addZeroes(numPurpleBlocks).Substring(1, 1));

		levelString = replaceCharAt(levelString, 18, addZeroes(numRedBlocks).Substring(0, 1));
		levelString = replaceCharAt(levelString, 19, addZeroes(numRedBlocks).Substring(1, 1));
		
		// NOTHING is A, WALL is B, the five starts are C to G and the five targets are H to L; any
		// other type stays A.
		string blockString = "A";
		if (blockArray[x, y, z] == levelData.blockType.NOTHING) {
			blockString = "A";
		} else if (blockArray[x, y, z] == levelData.blockType.WALL) {
			blockString = "B";
		} else if (blockArray[x, y, z] == levelData.blockType.BLUESTART) {
			blockString = "C";
		} else if (blockArray[x, y, z] == levelData.blockType.GREENSTART) {
			blockString = "D";
		} else if (blockArray[x, y, z] == levelData.blockType.ORANGESTART) {
			blockString = "E";
		} else if (blockArray[x, y, z] == levelData.blockType.PURPLESTART) {
			blockString = "F";
		} else if (blockArray[x, y, z] == levelData.blockType.REDSTART) {
			blockString = "G";
		} else if (blockArray[x, y, z] == levelData.blockType.BLUETARGET) {
			blockString = "H";
		} else if (blockArray[x, y, z] == levelData.blockType.GREENTARGET) {
			blockString = "I";
		} else if (blockArray[x, y, z] == levelData.blockType.ORANGETARGET) {
			blockString = "J";
		} else if (blockArray[x, y, z] == levelData.blockType.PURPLETARGET) {
			blockString = "K";
		} else if (blockArray[x, y, z] == levelData.blockType.REDTARGET) {
			blockString = "L";
		}
		
		// The cell offset is 20 + z + 5y + 25x: (1, 2, 3) lands at 20 + 3 + 10 + 25 = 58, and (4,
		// 4, 4) at 144, the last cell before index 145.
		levelString = replaceCharAt(levelString, 20 + z + (y * 5) + (x * 5 * 5), blockString.ToUpper());
		
		// The final character is set to 2 on every update, replacing the 1 written by clearArray.
		levelString = replaceCharAt(levelString, 145, "2");
		
		// Stored under both keys on every update.
		PlayerPrefs.SetString("loadedLevel", levelString);
		PlayerPrefs.SetString("currentEditorLevel", levelString);
	}
}
