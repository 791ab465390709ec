/*
 * Confirms an overwrite. It keeps the chosen file's name and pairs it with the editor level's
 * layout, writes the result over the parent's file number, then returns to buildLevel.
 */
using UnityEngine;

public class overwriteFileButton : MonoBehaviour {
	
	public GameObject buttonOverlay;
	public saveFileListButton parentButton;
	
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	}
	
	private void overwriteFile(string levelToOverwrite)
	{
		string levelName = levelToOverwrite.Substring(145);
		string currentLevelData = PlayerPrefs.GetString("editorLevel");
		// The result is the editor level's first 145 characters followed by the old file's name.
		currentLevelData = currentLevelData.Substring(0,145) + levelName;
		
		parentButton.saveManagerScript.fileHandlingScript.overwriteSaveFile(parentButton.fileNum, currentLevelData);
	}

	
	private void OnMouseUpAsButton()
	{
		overwriteFile (parentButton.levelData);
		Application.LoadLevel("buildLevel");
	}
}
