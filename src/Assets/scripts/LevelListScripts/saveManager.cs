using UnityEngine;

public class saveManager : MonoBehaviour {
	
	public fileHandling fileHandlingScript;
	public GameObject fileButtonPrefab; // Stores the prefab for the file button
	public newSaveFileListButton newSaveFileButton; // The new file button at the top of the list
	public GameObject[] fileList; // Array for the file list objects
	public int numFiles; // Number of level save files to make array and shift button positions
	public int selectedButton = -1; // Determines whether a button is open, and which file it is
	public bool newSaveDialog; // Whether the new file button is open
	public float scrollTimer; // Timer that resets when scroll position is moved or a second passes
	public bool scrolling; // Determine whether user is scrolling
	private Vector3 lastScrollPosition, targetScrollPosition; // Stores persistent value for scrolling position while user is scrolling
	
	void Start () 
	{
		fileList = new GameObject[100]; // Initializes file list
		newSaveFileButton.saveManagerScript = this;
		newSaveFileButton.transform.parent = transform;
		
		int numSaves = fileHandlingScript.findNumSaves();
		for(int n = 0; n < numSaves; n++) // For every save file CLn in the resources folder
		{
			if(numFiles < 100)
			{
				string levelData = fileHandlingScript.loadSaveFileNum(n); // Load the file if it is a valid level and save level data as a string
				
				if(levelData != string.Empty) // As long as this is a valid level
				{
					GameObject tempFileButton = Instantiate(fileButtonPrefab, new Vector3(0,numFiles + 1,0), Quaternion.Euler (180, 0, 0)) as GameObject; // Instantiates list in space
					tempFileButton.transform.parent = transform;
					tempFileButton.GetComponent<saveFileListButton>().fileNum = n; // Number of the file that overwriting writes
					tempFileButton.GetComponent<saveFileListButton>().saveManagerScript = this;
					tempFileButton.GetComponent<saveFileListButton>().levelData = levelData;
					
					fileList[numFiles] = tempFileButton; // Adds to array
					numFiles++;
				}
			}
		}
		targetScrollPosition = transform.localPosition;
	}
	
	// Closes any open file options when a new one is opened, the new file button's too
	public void deselectAllButtons()
	{
		for(int i = 0; i < numFiles; i++)
		{
			fileList[i].GetComponent<saveFileListButton>().selected = false;
		}
		newSaveFileButton.selected = false;
		newSaveDialog = false;
	}
	
	void Update()
	{
		// The new file button takes the top place of the list
		newSaveFileButton.transform.localPosition = Vector3.Lerp(newSaveFileButton.transform.localPosition,new Vector3(0,2.65f,0), Time.deltaTime * 20);
		
		for(int i = 0; i < numFiles; i++)
		{
			int fileNum = fileList[i].GetComponent<saveFileListButton>().fileNum;
			float y = 4.15f - (numFiles + 1 - i) * 1.5f; // Standard level position, below the new file button
			
			if(newSaveDialog) // If the new file button is open, every file is moved to make room for its options
			{
				y -= 3.1f;
			}
			else if(selectedButton != -1 && fileNum < selectedButton) // If a file is open, the files on the other side of it are moved to make room for its options
			{
				y -= 2.4f;
			}
			fileList[i].transform.localPosition = Vector3.Lerp(fileList[i].transform.localPosition,new Vector3(0,y,0), Time.deltaTime * 20);
			
			if(selectedButton == fileNum)
			{
				fileList[i].GetComponent<saveFileListButton>().selected = true;
			}
			else
			{
				fileList[i].GetComponent<saveFileListButton>().selected = false;
			}
		}
		
		if(Input.GetMouseButtonDown(0)) // Mobile scroll implementation
		{
			lastScrollPosition = Input.mousePosition;
		}
		
		if(Input.GetMouseButton(0))
		{
			// As long as mouse moves more than 1/20th of the screen up or down or the user holds the finger down for a half second, start scrolling list
			if(Mathf.Abs((Input.mousePosition.y - lastScrollPosition.y)/Screen.height) > 0.05f || scrollTimer > 0.5f)
			{
				scrolling = true;
			}
			else
			{
				scrollTimer += Time.deltaTime;
			}
		}
		
		if(scrolling)
		{
			targetScrollPosition += new Vector3(0,(Input.mousePosition.y - lastScrollPosition.y)/Screen.height * 10,0);
			targetScrollPosition.y = Mathf.Clamp(targetScrollPosition.y,-1.64f,numFiles + 1); // Keeps scrolling within appropriate boundaries
			lastScrollPosition = Input.mousePosition;
		}
		
		transform.localPosition = Vector3.Lerp(transform.localPosition, targetScrollPosition, Time.deltaTime * 20); // Slide to the intended location
		
		if(Input.GetMouseButtonUp(0)) // Stops scrolling when the finger is lifted
		{
			scrolling = false;
			scrollTimer = 0;
		}
	}
}
