using UnityEngine;

public class importTextBox : MonoBehaviour {

	public importButton importButtonScript; // Reference to importButton
	/// <summary>
	/// This is what OnGUI draws and what the import button submits; textEditor is used only for
	/// clipboard work.
	/// </summary>
	public string textboxContent; // String containing relevant level data
	private TextEditor textEditor; // GUI TextEditor for copying and pasting level data in and out of string
	public TextMesh textMesh; // Just in case the text editor doesn't work on iOS devices, has a text mesh and switch easier than were a mass installation programmed
	public GUISkin guiSkin; // Skin sent to GUI for textbox
	public Color selectionColor, cursorColor;
	public bool uneditable; // Sets textbox to a clean look and uneditable when true
	private float textboxTimer = 10; // Helps ensure textbox loads on necessary screen
	
	
	
	// Sets texteditor
	void Awake()
	{
		textEditor = new TextEditor();
		textEditor.content = new GUIContent(string.Empty);
	}
	
	// Sends level data string into the textbox
	public void putLevelStringIntoTextbox(string levelString)
	{
		// Clears the old editor text before replacing it, then mirrors the same string into
		// textboxContent.
		textEditor.SelectAll();
		textEditor.DeleteSelection();
		textEditor.content = new GUIContent(levelString);
		textboxContent = levelString;
	}
	
	// Displays and handles the textbox on screen
	private void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.skin.settings.selectionColor = selectionColor;
		GUI.skin.settings.cursorColor = cursorColor;
		// Scales with screen height, e.g. 40 px on an 800 px screen.
		GUI.skin.textArea.fontSize = Screen.height/20;
		
		if(uneditable)
		{
			// Width is height/1.8, and height/3.61 is almost half of that, so the box is centred
			// horizontally. Edits here are discarded.
			GUI.TextArea(new Rect(Screen.width/2 - Screen.height/3.61f, Screen.height/2.2f, Screen.height/1.8f, Screen.height/4.9f), textboxContent);
		}
		else if(!importButtonScript.invalidScreen && !importButtonScript.validScreen)
		{
			textboxContent = GUI.TextArea(new Rect(Screen.width/2 - Screen.height/3.61f, Screen.height/2.2f, Screen.height/1.8f, Screen.height/4.9f), textboxContent);
		}
	}
	
	// Pastes level data string into the textbox from the clipboard
	public void pasteText()
	{
		// Everything is selected first, so the paste replaces all existing text.
		textEditor.SelectAll();
		textEditor.Paste();
		textboxContent = textEditor.content.text;
	}
	
	// Copies level data into the string and then the clipboard
	public void copyText()
	{
		textEditor.content = new GUIContent(textboxContent);
		textEditor.SelectAll();
		textEditor.Copy();
	}
}
