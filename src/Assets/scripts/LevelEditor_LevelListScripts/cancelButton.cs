using UnityEngine;

public class cancelButton : MonoBehaviour {

	public GameObject buttonOverlay; // Buttonoverlay graphic
	
	// Show buttonoverlay graphic when tapped
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	// Hide buttonoverlay graphic and return to the level editor
	private void OnMouseUpAsButton()
	{
		buttonOverlay.renderer.enabled = false;
		// Returns to the editor scene without saving anything.
		Application.LoadLevel("buildLevel");
	}
	
	// Hide buttonoverlay graphic if user slides finger off button
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	}
}
