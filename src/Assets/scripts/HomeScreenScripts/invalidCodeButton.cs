using UnityEngine;

public class invalidCodeButton : MonoBehaviour {
	
	public GameObject buttonOverlay; // Buttonoverlay graphic
	public importButton importButtonScript; // Reference to importButton
	
	// Show buttonoverlay graphic when tapped
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	// Hide buttonoverlay graphic if user slides finger off button. Return the invalid screen to it's previous state
	private void OnMouseUpAsButton()
	{
		buttonOverlay.renderer.enabled = false;
		// Clearing the flag makes importButton slide the panel back and lets the text box be
		// edited again.
		importButtonScript.invalidScreen = false;
	}
	
	// Hide buttonoverlay graphic if user slides finger off button
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	}
}
