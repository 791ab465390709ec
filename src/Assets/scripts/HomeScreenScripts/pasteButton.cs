using UnityEngine;

public class pasteButton : MonoBehaviour {
	
	public importTextBox textScript; // Reference to importTextbox
	public GameObject buttonOverlay; // Buttonoverlay graphic
	
	// Show buttonoverlay graphic when tapped
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	// Hide buttonoverlay graphic if user slides finger off button. Paste the text into the box.
	private void OnMouseUpAsButton()
	{
		buttonOverlay.renderer.enabled = false;
		// No validation here; the import button checks the text later.
		textScript.pasteText();
	}
	
	// Hide buttonoverlay graphic if user slides finger off button
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	}
}
