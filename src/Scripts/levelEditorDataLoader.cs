/*
 * Parses a fixed-width level string into the builderCubeData component when the editor scene
 * starts. The string comes from the "currentEditorLevel" preference, where "none" means no level
 * is loaded, and the key is created with that value on first run.
 */
using UnityEngine;

public class levelEditorDataLoader : MonoBehaviour {

	public builderCubeData levelDataScript;

	/// <summary>
	/// Reads by fixed offsets: characters 0 to 4 are single-digit enum values, 5 to 7 a three-digit
	/// light angle, 8 the floating flag, 9 the snake count, 10 to 19 five two-digit block counts,
	/// and 20 to 144 one letter per grid cell. A short string or a non-digit in a numeric field
	/// throws.
	/// </summary>
	void loadFromString (string levelString) {
		levelDataScript.blockColor = (levelData.colorType)(int.Parse(levelString.Substring(0,1))); //blockColor
		levelDataScript.blockTexture = (levelData.blockTextureType)(int.Parse(levelString.Substring(1,1))); //blockTexture
		levelDataScript.groundColor = (levelData.colorType)(int.Parse(levelString.Substring(2,1))); //groundColor
		levelDataScript.wallColor = (levelData.colorType)(int.Parse(levelString.Substring(3,1))); //wallColor
		levelDataScript.backgroundColor = (levelData.backgroundType)(int.Parse(levelString.Substring(4,1))); //backgroundColor
		levelDataScript.lightAngle = int.Parse(levelString.Substring(5,3)); //lightAngle
		// Only the digit 1 sets floating; any other digit gives false.
		levelDataScript.floating = (int.Parse(levelString.Substring(8,1))==1)? true : false; //floating
		levelDataScript.numSnakes = int.Parse(levelString.Substring(9,1)); //numSnakes

		levelDataScript.numBlueBlocks = int.Parse(levelString.Substring(10, 2));
		levelDataScript.numGreenBlocks = int.Parse(levelString.Substring(12, 2));
		levelDataScript.numOrangeBlocks = int.Parse(levelString.Substring(14, 2));
		levelDataScript.numPurpleBlocks = int.Parse(levelString.Substring(16, 2));
		levelDataScript.numRedBlocks = int.Parse(levelString.Substring(18, 2));

		int width = 5;

		for (int x = 0; x < width; x++) {
			for (int y = 0; y < width; y++) {
				for (int z = 0; z < width; z++) {
					// Cells are stored with z fastest and x slowest, so for x=1, y=2, z=3 the
					// letter sits at 20 + 3 + 10 + 25 = 58.
					int i = 20 + z + 5*y + 25*x;
					string s = levelString.Substring(i, 1).ToUpper();

					// Any letter outside A to L keeps this default of NOTHING, and upper-casing
					// makes the letters case-insensitive.
					levelData.blockType type = levelData.blockType.NOTHING;

					if (s == "A") {
						type = levelData.blockType.NOTHING;
					}
					else if (s == "B") {
						type = levelData.blockType.WALL;
					}
					else if (s == "C") {
						type = levelData.blockType.BLUESTART;
					}
					else if (s == "D") {
						type = levelData.blockType.GREENSTART;
					}
					else if (s == "E") {
						type = levelData.blockType.ORANGESTART;
					}
					else if (s == "F") {
						type = levelData.blockType.PURPLESTART;
					}
					else if (s == "G") {
						type = levelData.blockType.REDSTART;
					}
					else if (s == "H") {
						type = levelData.blockType.BLUETARGET;
					}
					else if (s == "I") {
						type = levelData.blockType.GREENTARGET;
					}
					else if (s == "J") {
						type = levelData.blockType.ORANGETARGET;
					}
					else if (s == "K") {
						type = levelData.blockType.PURPLETARGET;
					}
					else if (s == "L") {
						type = levelData.blockType.REDTARGET;
					}

					levelDataScript.blockArray[x, y, z] = type;
				}
			}
		}
	}

	void Start () {
		if (PlayerPrefs.HasKey("currentEditorLevel")) {
			if (PlayerPrefs.GetString("currentEditorLevel") != "none") {
				loadFromString(PlayerPrefs.GetString("currentEditorLevel"));
				// The raw string is kept only after parsing finishes without throwing.
				levelDataScript.levelString = PlayerPrefs.GetString("currentEditorLevel");
			}
		}
		else {
			PlayerPrefs.SetString("currentEditorLevel", "none");
		}
	}
}
