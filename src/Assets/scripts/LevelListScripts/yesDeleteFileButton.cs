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
		parentButton.loadManagerScript.fileHandlingScript.deleteSaveFile(parentButton.fileNum); // The list is in the order of the files' numbers
		Application.LoadLevel(Application.loadedLevel);
	}
}
