/*
 * Declines an overwrite. A completed tap closes the parent save-list entry and clears the
 * manager's selection by setting it to -1.
 */
using UnityEngine;

public class dontOverwriteFileButton : MonoBehaviour {
	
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
	
	private void OnMouseUpAsButton()
	{
		parentButton.selected = false;
		parentButton.saveManagerScript.selectedButton = -1;
		
	}
}
