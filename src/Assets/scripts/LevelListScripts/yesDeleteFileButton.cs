using UnityEngine;

public class yesDeleteFileButton : MonoBehaviour {
	
	public GameObject buttonOverlay;
	public loadFileListButton parentButton;
	
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	}
	
	// Deletes the file and shows the list again without it
	private void OnMouseUpAsButton()
	{
		fileHandling fileHandlingScript = parentButton.loadManagerScript.fileHandlingScript;
		
		// The list's fileNum is the button's place in the list, so find the save file that holds this level
		int numSaves = fileHandlingScript.findNumSaves();
		for(int n = 0; n < numSaves; n++)
		{
			if(fileHandlingScript.loadSaveFileNum(n) == parentButton.levelData)
			{
				fileHandlingScript.deleteSaveFile(n);
				break;
			}
		}
		Application.LoadLevel(Application.loadedLevel);
	}
}
