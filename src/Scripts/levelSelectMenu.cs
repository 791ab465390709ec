/*
 * Draws a level-select grid of 50 buttons, five per row over ten rows, sized from the screen
 * height. Clicking a button writes the chosen level's name, index and data string, plus the
 * "STORY" mode, into PlayerPrefs. It then loads the "levelTitle" scene, which reads those
 * preferences.
 */
using UnityEngine;

public class levelSelectMenu : MonoBehaviour {

	public GUISkin menuSkin;

	void OnGUI () {
		GUI.skin = menuSkin;

		// All button sizes and positions scale from this value. With a 1050-pixel-high screen the
		// spacing is 100, so each button is 100 wide and about 66.7 high.
		float buttonSpacing = Screen.height / 10.5f;

		for (int i = 0; i < 50; i++) {
			// The first character of the level's name is dropped for the button label.
			string levelName = levels.getLevel(i).Substring(1);

			// Each branch draws one row of five. Row r holds indices 5r to 5r+4, placed at x =
			// spacing × (1 + column) and y = spacing/1.5 × (r + 1). For i = 7 with spacing 100,
			// column 2 of row 1 gives x = 300 and y ≈ 133.3.
			if (i < 5) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i), buttonSpacing/1.5f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					// Stores the same trimmed name that the button shows.
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					// The full data string goes under "levelString", and levelTitle reads the
					// level name from its character 145 onward.
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					// The preferences are written before this call because the loaded scene reads
					// them as soon as it starts.
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 10) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-5), buttonSpacing/1.5f*2f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 15) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-10), buttonSpacing/1.5f*3f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 20) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-15), buttonSpacing/1.5f*4f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 25) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-20), buttonSpacing/1.5f*5f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 30) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-25), buttonSpacing/1.5f*6f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 35) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-30), buttonSpacing/1.5f*7f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 40) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-35), buttonSpacing/1.5f*8f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else if (i < 45) {
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-40), buttonSpacing/1.5f*9f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
			else {
				// This last branch covers indices 45 to 49, the tenth row.
				if (GUI.Button(new Rect(buttonSpacing*(1f+i-45), buttonSpacing/1.5f*10f, buttonSpacing, buttonSpacing/1.5f), levelName)) {
					PlayerPrefs.SetString("currentLevelName", levels.getLevel(i).Substring(1));
					PlayerPrefs.SetInt("levelNumber", i);
					PlayerPrefs.SetString("levelString", levels.getLevelData(i));
					PlayerPrefs.SetString("levelMode", "STORY");
					Application.LoadLevel("levelTitle");
				}
			}
		}
	}
}
