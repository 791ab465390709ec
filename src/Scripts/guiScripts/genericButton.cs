using UnityEngine;

public class genericButton : MonoBehaviour {
	
	public GameObject overlay; // Buttonoverlay graphic, shown by levelGUI when pressed
	
	// Hide buttonoverlay graphic when the mouse is released, on the button or off it
	void Update()
	{
		// True only on the frame the button is released, so the overlay hides once per release
		// wherever the mouse is.
		if(Input.GetMouseButtonUp(0))
		{
			overlay.renderer.enabled = false;
		}
	}
}
