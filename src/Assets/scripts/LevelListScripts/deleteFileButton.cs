/*
 * Delete option in a load-list entry's drop-down. A completed tap only raises the parent's
 * confirmation dialog and removes no file.
 */
using UnityEngine;

public class deleteFileButton : MonoBehaviour {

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
	
	private void OnMouseUpAsButton()
	{
		parentButton.areYouSureDialog = true;
	}
}
