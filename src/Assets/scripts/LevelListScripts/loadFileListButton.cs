using UnityEngine;

/// <summary>
/// One row in the load list; levelData holds the whole validated file text.
/// </summary>
public class loadFileListButton : MonoBehaviour {
	
	public int fileNum; // Number of file in list
	public bool selected;
	public loadManager loadManagerScript; // Reference to this list's loadmanager
	public GameObject buttonOverlay; // Buttonoverlay graphic
	public GameObject dropDownObject; // Contains both the text and the deletefilebutton that drop down when you click the file
	public GameObject deleteButtonObject; // The reference to the button itself
	public GameObject loadButtonObject; // The reference to the button itself
	public string levelData; // Contains a string of the level data copied from the file
	public GameObject textMeshObject; // Contains textmesh of level name
	
	public GameObject yesButtonObject; // Lets user clearly say they want to delete the file
	public GameObject noButtonObject; // Lets user clearly say they don't want to delete the file
	public GameObject areYouSureObject; // Occupies space of the load and delete buttons to make sure user knows what they are doing
	
	public bool areYouSureDialog; // Whether areYouSure text and yes and no buttons appear
	
	// Sets loadManager of all buttons in the drop-down menu
	// Passes level name onto the text mesh
	void Start () 
	{
		// Child buttons get their back-reference here, before any of them can be clicked.
		loadButtonObject.GetComponent<loadFileButton>().parentButton = this;
		deleteButtonObject.GetComponent<deleteFileButton>().parentButton = this;
		yesButtonObject.GetComponent<yesDeleteFileButton>().parentButton = this;
		noButtonObject.GetComponent<noDeleteFileButton>().parentButton = this;
		// The name is everything after the 145 fixed characters. loadManager assigns levelData
		// right after instantiating, before Start runs.
		textMeshObject.GetComponent<TextMesh>().text = this.levelData.Substring(145);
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
		// deselectAllButtons clears this row's flag again, but loadManager.Update re-derives
		// selected from selectedButton every frame.
		if(!selected)
		{
			selected = true;
			loadManagerScript.deselectAllButtons();
			loadManagerScript.selectedButton = fileNum;
		}
		else
		{
			selected = false;
			// Also dismisses any pending delete confirmation, so reopening shows load/delete
			// again.
			areYouSureDialog = false;
			loadManagerScript.deselectAllButtons();
			loadManagerScript.selectedButton = -1;
		}
	}
	
	void Update()
	{
		if(selected)
		{
			// The confirmation occupies the same space as the load and delete buttons, so the two
			// sets are never active together.
			if(areYouSureDialog)
			{
				areYouSureObject.SetActive(true);
				yesButtonObject.SetActive(true);
				noButtonObject.SetActive(true);
				
				deleteButtonObject.SetActive(false);
				loadButtonObject.SetActive(false);
			}
			else
			{
				areYouSureObject.SetActive(false);
				yesButtonObject.SetActive(false);
				noButtonObject.SetActive(false);
				deleteButtonObject.SetActive(true);
				loadButtonObject.SetActive(true);
			}
			
			// Eases toward the open offset and a vertical scale of 1.81 at deltaTime * 20.
			dropDownObject.transform.localPosition = Vector3.Lerp(dropDownObject.transform.localPosition, new Vector3(0,2.666f,-0.01f), Time.deltaTime * 20);
			dropDownObject.transform.localScale = Vector3.Lerp(dropDownObject.transform.localScale, new Vector3(1,1.81f,1), Time.deltaTime * 20);
		}
		else
		{
			deleteButtonObject.SetActive(false);
			loadButtonObject.SetActive(false);
			
			areYouSureObject.SetActive(false);
			yesButtonObject.SetActive(false);
			noButtonObject.SetActive(false);
			
			dropDownObject.transform.localPosition = Vector3.Lerp(dropDownObject.transform.localPosition, new Vector3(0,0,-0.01f), Time.deltaTime * 20);
			dropDownObject.transform.localScale = Vector3.Lerp(dropDownObject.transform.localScale, new Vector3(1,.87f,1), Time.deltaTime * 20);
		}
	}
	
	
	
}
