using UnityEngine;

public class newFileButton : MonoBehaviour {
	
	public GameObject buttonOverlay; // Buttonoverlay graphic
	public newSaveFileListButton parentButton;

	// Show buttonoverlay graphic when tapped
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	// Hide buttonoverlay graphic if user slides finger off button
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	}
	
	// Makes a new file with the appropriate name
	private void newFile()
	{
		string levelData = PlayerPrefs.GetString("editorLevel");
		// Keeps the editor's first 145 characters and swaps in the typed name; editorLevel must
		// hold at least 145 characters. newSaveFile validates the result.
		levelData = levelData.Substring(0,145) + parentButton.newSaveFileName;
		parentButton.saveManagerScript.fileHandlingScript.newSaveFile(levelData);
	}
	
	// Saves the new file and returns to the level editor
	private void OnMouseUpAsButton()
	{
		newFile();
		// The scene changes whether or not the save passed validation.
		Application.LoadLevel("buildLevel");
	}
}
