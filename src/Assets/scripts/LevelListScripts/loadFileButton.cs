/*
 * Loads the parent entry's level. It stores the level data under levelString and editorLevel and
 * sets levelMode to EDITOR before switching to the buildLevel scene.
 */
using UnityEngine;

public class loadFileButton : MonoBehaviour {
	
	public loadFileListButton parentButton;
	public GameObject buttonOverlay;
	
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	}
	
	private void OnMouseUpAsButton()
	{
		PlayerPrefs.SetString("levelString", parentButton.levelData);
		PlayerPrefs.SetString("editorLevel", parentButton.levelData);
		PlayerPrefs.SetString("levelMode", "EDITOR");  
		Application.LoadLevel("buildLevel");
	}
}
