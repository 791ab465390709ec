using UnityEngine;

public class importButton : MonoBehaviour {
	
	public GameObject parentObject; // Object that slides on or off screen
	/// <summary>
	/// Update tests invalidScreen first, so it wins if both flags are set. Either flag also hides
	/// the editable text area in importTextBox.
	/// </summary>
	public bool invalidScreen, validScreen; // Determines whether contents should be invalid or valid screen
	public GameObject invalidDialog, validDialog; // Contains all contents of dialog in an invalid screen
	public importTextBox textScript; // Reference to importTextbox
	public GameObject buttonOverlay; // Buttonoverlay graphic
	public fileHandling fileHandlingScript; // Reference to fileHandling
	
	// Show buttonoverlay graphic when tapped
	private void OnMouseDown()
	{
		buttonOverlay.renderer.enabled = true;
	}
	
	// Check to see if textbox data is valid. If it is, create a new file, if it's not, stays in invalid screen until user fixes the mistake
	private void OnMouseUpAsButton()
	{
		buttonOverlay.renderer.enabled = false;
		string textStringToSubmit = textScript.textboxContent;
		// newSaveFile validates again internally, so the string is checked twice.
		if(fileHandlingScript.fileIsValid(textStringToSubmit))
		{
			fileHandlingScript.newSaveFile(textStringToSubmit);
			validScreen = true;
		}
		else
		{
			// Stays set until invalidCodeButton clears it; validScreen is never cleared here.
			invalidScreen = true;
		}
	}
	
	// Hide buttonoverlay graphic if user slides finger off button
	private void OnMouseUp()
	{
		buttonOverlay.renderer.enabled = false;
	
	}
	
	void Update()
	{
		if(invalidScreen)
		{
			invalidDialog.SetActive(true);
			validDialog.SetActive(false);
			// Both dialogs slide the panel to x = -16. Clearing both flags slides it back to the
			// origin, easing at deltaTime * 12 per frame.
			parentObject.transform.position = Vector3.Lerp(parentObject.transform.position,new Vector3(-16f,0,0), Time.deltaTime * 12.0f);
		}
		else if(validScreen)
		{
			invalidDialog.SetActive(false);
			validDialog.SetActive(true);
			parentObject.transform.position = Vector3.Lerp(parentObject.transform.position,new Vector3(-16f,0,0), Time.deltaTime * 12.0f);
		}
		else
		{
			parentObject.transform.position = Vector3.Lerp(parentObject.transform.position,Vector3.zero, Time.deltaTime * 12.0f);
		}
	}
	
	
}
