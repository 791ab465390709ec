using UnityEngine;

public class cancelNewFileButton : MonoBehaviour {
	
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
	
	// Closes all open file options
	private void OnMouseUpAsButton()
	{
		parentButton.saveManagerScript.deselectAllButtons();
		// -1 marks that no list row is open.
		parentButton.saveManagerScript.selectedButton = -1;
	}
}
