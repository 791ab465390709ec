using UnityEngine;

public class copyButton : MonoBehaviour {

	public importTextBox textScript; // Reference to importTextbox
	public GameObject buttonOverlay; // Buttonoverlay graphic
	public GameObject successMessageObject; // Message confimrming level data copying to clipboard
	public GameObject successMessageShadowObject; // Shadow of message
	/// <summary>
	/// 100 is above Update's 50 limit, so no fade runs until a copy resets the timer to 0.
	/// </summary>
	private float fadeTimer = 100.0f; // Ensures message does not appear too early in the Start() function
	
	// Sets textscript content equal to current level data from playerprefs
	void Start () 
	{
		
			textScript.putLevelStringIntoTextbox(PlayerPrefs.GetString("editorLevel"));
		
	}
	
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
	
	// Copy level text and show copied message
	private void OnMouseUpAsButton()
	{
		buttonOverlay.renderer.enabled = false;
		textScript.copyText();
		fadeTimer = 0;
	}
	
	void Update()
	{
		// Alpha rises by 4 per second: the text is fully opaque after 0.25 s, and the shadow is
		// capped at 0.5. Updates stop once the timer passes 50.
		if(fadeTimer < 50.0f)
		{
			fadeTimer += Time.deltaTime * 4;
			successMessageObject.GetComponent<TextMesh>().color = new Color(1,1,1,fadeTimer);
			successMessageShadowObject.GetComponent<TextMesh>().color = new Color(0,0,0,Mathf.Clamp(fadeTimer/2, 0, 0.5f));
		}
	}
}
