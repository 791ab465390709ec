using UnityEngine;

/// <summary>
/// Special row for saving under a new name; its text field exists only while the row is open.
/// </summary>
public class newSaveFileListButton : MonoBehaviour {
	
	public int fileNum; // Number of file in list
	public bool selected;
	public saveManager saveManagerScript; // Reference to this list's loadmanager
	public GameObject buttonOverlay; // Buttonoverlay graphic
	public GameObject dropDownObject; // Contains both the text and the deletefilebutton that drop down when you click the file
	public GameObject textMeshObject; // Save file name
	
	
	public GameObject saveButtonObject; // Lets user clearly say they want to save the file
	public GameObject cancelButtonObject; // Lets user clearly say they don't want to save the file
	public GameObject areYouSureObject; // Occupies space of the load and delete buttons to make sure user knows what they are doing
	public GameObject textAreaObject; // Textarea object
	
	public string newSaveFileName;

	public Camera cam; // Textarea needs access to camera position for spacing
	public GUISkin guiSkin; // GUIskin used in the textarea

	// Sets loadManager of all buttons in the drop-down menu
	void Start () 
	{
		saveButtonObject.GetComponent<newFileButton>().parentButton = this;
		cancelButtonObject.GetComponent<cancelNewFileButton>().parentButton = this;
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
	
	// Click the file and shows/hides the delete and load buttons
	private void OnMouseUpAsButton()
	{
		if(!selected)
		{
			// This row has no index among the file rows, so selectedButton stays -1 and
			// newSaveDialog marks it open instead.
			saveManagerScript.deselectAllButtons();
			saveManagerScript.selectedButton = -1;
			selected = true;
			saveManagerScript.newSaveDialog = true;
		}
		else
		{
			saveManagerScript.deselectAllButtons();
			saveManagerScript.selectedButton = -1;
			selected = false;
			saveManagerScript.newSaveDialog = false;
		}
	}
	
	void Update()
	{
		if(selected)
		{
			areYouSureObject.SetActive(true);
			saveButtonObject.SetActive(true);
			cancelButtonObject.SetActive(true);
			textAreaObject.SetActive(true);
			
			// Opens taller than the file rows (y 3.41, scale 2.5 versus 2.666 and 1.81) to fit the
			// name field.
			dropDownObject.transform.localPosition = Vector3.Lerp(dropDownObject.transform.localPosition, new Vector3(0,3.41f,-0.01f), Time.deltaTime * 20);
			dropDownObject.transform.localScale = Vector3.Lerp(dropDownObject.transform.localScale, new Vector3(1,2.5f,1), Time.deltaTime * 20);
		}
		else
		{			
			areYouSureObject.SetActive(false);
			saveButtonObject.SetActive(false);
			cancelButtonObject.SetActive(false);
			textAreaObject.SetActive(false);
			
			dropDownObject.transform.localPosition = Vector3.Lerp(dropDownObject.transform.localPosition, new Vector3(0,0,-0.01f), Time.deltaTime * 20);
			dropDownObject.transform.localScale = Vector3.Lerp(dropDownObject.transform.localScale, new Vector3(1,.87f,1), Time.deltaTime * 20);
		}
	}
	
	void OnGUI()
	{
    	if(selected)
		{
			GUI.skin = guiSkin;
			// Font size is 1/17 of screen height.
			GUI.skin.textField.fontSize = (int)(Screen.height/17f);
			GUI.skin.settings.selectionColor = Color.gray;
			GUI.skin.settings.cursorColor = Color.gray;
			
			// Screen y is flipped because GUI coordinates start at the top and
			// WorldToScreenPoint's start at the bottom. Width is height/2.16 and the x offset is
			// half of that, centring the field on the row. The name is upper-cased and cut to 16
			// characters every frame, so 145 + 16 stays within the 165 limit.
			newSaveFileName = GUI.TextField(new Rect(cam.WorldToScreenPoint(transform.position).x - Screen.height/4.32f,Screen.height - cam.WorldToScreenPoint(transform.position).y + Screen.height/6.2f,Screen.height/2.16f, Screen.height/12f), truncateString(newSaveFileName.ToUpper(),16));
		}
	}
	
	/// <summary>
	/// Returns the input unchanged when it already fits.
	/// </summary>
	private string truncateString(string input, int length)
	{
    	if(input.Length > length)
		{
      	return input.Substring(0, length);
			}
    	return input;
	}
	
	
}
