using UnityEngine;

using System.IO; // Allows the program to access and get text/data from files located on the disk

public class loadManager : MonoBehaviour {
	
	public fileHandling fileHandlingScript;
	public GameObject fileButtonPrefab; // Stores the prefab for the file button
	public GameObject[] fileList; // Array for the file list objects
	public int numFiles; // Number of level save files to make array and shift button positions
	public int selectedButton = -1; // Determines whether a button is open, and which one it is
	public float scrollTimer; // Timer that resets when scroll position is moved or a second passes
	public bool scrolling; // Determine whether user is scrolling
	private Vector3 lastScrollPosition, targetScrollPosition; // Stores persistent value for scrolling position while user is scrolling
	
	void Start () 
	{
		// Fixed capacity of 100 rows; the check inside the loop skips any beyond that.
		fileList = new GameObject[100]; // Initializes file list
		
		// The loop condition calls findNumSaves on every iteration, re-probing the disk each time.
		for(int n = 0; n < fileHandlingScript.findNumSaves(); n++) // For every save file CLn in the resources folder, in the order of their numbers
		{
			if(numFiles < 100)
			{
				string levelData = fileHandlingScript.loadSaveFileNum(n); // Load the file if it is a valid level and save level data as a string
				
				// Invalid files are skipped, so row index numFiles matches file number n only
				// while no earlier file was skipped.
				if(levelData != string.Empty) // As long as this is a valid level
				{
					// Spawn height is only a starting point; Update eases every row to its slot.
					GameObject tempFileButton = Instantiate(fileButtonPrefab, new Vector3(0,numFiles + 1,0), Quaternion.Euler (180, 0, 0)) as GameObject; // Instantiates list in space
					tempFileButton.transform.parent = transform;
					tempFileButton.GetComponent<loadFileListButton>().fileNum = numFiles; // Sets parameters of list button
					tempFileButton.GetComponent<loadFileListButton>().loadManagerScript = this;
					tempFileButton.GetComponent<loadFileListButton>().levelData = levelData;
					
					fileList[numFiles] = tempFileButton; // Adds to array
					numFiles++;
				}
			}
		}
		targetScrollPosition = transform.localPosition;
	}
	
	// Closes any open file options when a new one is opened
	public void deselectAllButtons()
	{
		for(int i = 0; i < numFiles; i++)
		{
			fileList[i].GetComponent<loadFileListButton>().selected = false;
		}
	}
	
	void Update()
	{
		for(int i = 0; i < numFiles; i++)
		{			
			// Row i targets y = 4.15 - (numFiles - i) * 1.5. Rows before the open one use 1.75
			// instead, 2.4 units lower. For example, with 3 files, row 0 goes from -0.35 to -2.75.
			if(selectedButton != -1) // If a file is open, the files above it are moved up to make room for its options
			{
				if(i < selectedButton)
				{
					fileList[i].transform.localPosition = Vector3.Lerp(fileList[i].transform.localPosition,new Vector3(0,1.75f - (numFiles - i) * 1.5f,0), Time.deltaTime * 20);
				}
				else
				{
					fileList[i].transform.localPosition = Vector3.Lerp(fileList[i].transform.localPosition,new Vector3(0,4.15f - (numFiles - i) * 1.5f,0), Time.deltaTime * 20);
				}
			}
			else // Else they should be at their standard level position
			{
				fileList[i].transform.localPosition = Vector3.Lerp(fileList[i].transform.localPosition,new Vector3(0,4.15f - (numFiles - i) * 1.5f,0), Time.deltaTime * 20);
			}
			
			// Selection flags are rebuilt from selectedButton every frame, overriding whatever row
			// clicks set.
			if(selectedButton == i)
			{
				fileList[i].GetComponent<loadFileListButton>().selected = true;
			}
			else
			{
				fileList[i].GetComponent<loadFileListButton>().selected = false;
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
			// Dragging a full screen height moves the target 10 units.
			targetScrollPosition += new Vector3(0,(Input.mousePosition.y - lastScrollPosition.y)/Screen.height * 10,0);
			// The scroll range runs from -1.64 up to the number of loaded rows.
			targetScrollPosition.y = Mathf.Clamp(targetScrollPosition.y,-1.64f,numFiles - 0); // Keeps scrolling within appropriate boundaries
			lastScrollPosition = Input.mousePosition;
		}
		
		transform.localPosition = Vector3.Lerp(transform.localPosition, targetScrollPosition, Time.deltaTime * 20); // Slide to the intended location
		
		// Resetting the timer makes the next touch start a fresh hold measurement.
		if(Input.GetMouseButtonUp(0)) // Stops scrolling when the finger is lifted
		{
			scrolling = false;
			scrollTimer = 0;
		}
	}
}
