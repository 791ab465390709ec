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
		string levelData = levelToOverwrite.Substring(145);
		string currentLevelData = PlayerPrefs.GetString("editorLevel");
		currentLevelData = currentLevelData.Substring(0,145) + levelData;
		
		parentButton.saveManagerScript.fileHandlingScript.overwriteSaveFile(parentButton.fileNum, currentLevelData);
	}

	
	private void OnMouseUpAsButton()
	{
		overwriteFile (parentButton.levelData);
		Application.LoadLevel("buildLevel");
	}
}
