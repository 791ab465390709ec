/*
 * Shows a scrolling list of levels, with a BACK row on top, that slides in from the right when
 * activate() is called and back out on deactivate(). Each level's state is read from PlayerPrefs,
 * keyed by the part of its level string from index 145 on. Update eases the scroll and slide
 * positions, tells a tap from a drag, and on a tap either hands control back to the linked
 * levelMenuMenu or stores the chosen level and loads the levelTitle scene. OnGUI draws from the
 * same positions.
 */
using UnityEngine;

public class levelMenu : MonoBehaviour {
	public enum levelState {LOCKED, NORMAL, BEAT};
	/// <summary>
	/// Parallel to levelStrings: entry i is level i's state, read from PlayerPrefs as 0, 1 or 2 in
	/// enum order.
	/// </summary>
	public levelState[] levelStates;

	public string[] levelStrings;
	
	public Texture2D[] levelThumbnails;
	
	public bool demoMode;
	public bool customLevelMenu;
	
	public bool menuOpen;
	
	/// <summary>
	/// scrollPosition is what gets drawn; it eases toward targetScrollPosition, which drags change
	/// and hit tests use.
	/// </summary>
	public float scrollPosition;
	public float targetScrollPosition;
	public bool scrolling;
	public float yChange;
	
	public Texture2D levelBackgroundImage;
	public Texture2D backButtonImage;
	
	public GUISkin guiSkin;
	
	public int oldYPosition;
	public int newYPosition;
	
	public float xTarget;
	public float xPosition;
	
	public levelMenuMenu levelMenuMenuScript;
	
	public Texture2D padlockTexture;
	
	public Texture2D checkboxEmptyTexture;
	public Texture2D checkboxCheckedTexture;
	
	public void deactivate () {
		xTarget = Screen.width;
	}
	
	public void activate () {
		xTarget = 0;
		scrollPosition = 0;
		targetScrollPosition = 0;
	}
	
	/// <summary>
	/// Stores the level string and mode for the levelTitle scene. In story mode it also scans the
	/// first 50 story slots for an exact match; the last match wins, and with no match levelNumber
	/// keeps its old value.
	/// </summary>
	void openLevel (int index) {
		PlayerPrefs.SetString("levelString", levelStrings[index]);
		
		if (customLevelMenu){
			PlayerPrefs.SetString("levelMode", "CUSTOM");
		}else{
			PlayerPrefs.SetString("levelMode", "STORY");
			for (int i=0; i<50; i++){
				if (levels.getLevelData(i) == levelStrings[index]){
					PlayerPrefs.SetInt("levelNumber", i);
				}
			}
		}
		
		Application.LoadLevel("levelTitle");
	}
	
	void initiateLevelUnlocks () {
		// Sized to levelStrings; a custom menu returns here with every entry at the enum default
		// and reads or writes no prefs.
		levelStates = new levelState[levelStrings.Length];
		
		
		if (customLevelMenu){
			return;
		}
		
		
		for (int i=0; i<levelStrings.Length; i++){
			// Only missing keys are seeded, so saved progress survives: level 0 starts as 1
			// (NORMAL), the rest as 0 (LOCKED). Each level string needs at least 145 characters or
			// Substring throws.
			if (!PlayerPrefs.HasKey(levelStrings[i].Substring(145))){
				if (i == 0){
					PlayerPrefs.SetInt(levelStrings[i].Substring(145), 1);
				}else{
					PlayerPrefs.SetInt(levelStrings[i].Substring(145), 0);
				}
			}
			levelStates[i] = (levelState)PlayerPrefs.GetInt(levelStrings[i].Substring(145));
		}
	}
	
	/// <summary>
	/// Bound to the R key. Only PlayerPrefs change; levelStates keeps its values until
	/// initiateLevelUnlocks runs again.
	/// </summary>
	void resetData () {
		for (int i=0; i<levelStrings.Length; i++){
			PlayerPrefs.SetInt(levelStrings[i].Substring(145), 0);
		}
		if (levelStrings.Length > 0){
			PlayerPrefs.SetInt(levelStrings[0].Substring(145), 1);
		}
	}
	
	void unlockAllLevels () {
		for (int i=0; i<levelStrings.Length; i++){
			PlayerPrefs.SetInt(levelStrings[i].Substring(145), 1);
		}
	}
	
	void Awake () {
		// The target is off-screen too, so the menu stays hidden until activate() is called.
		xPosition = Screen.width;
		xTarget = Screen.width;
		
		initiateLevelUnlocks();
	}
	
	void OnGUI () {
		GUI.skin = guiSkin;
		
		int levelNum = levelStrings.Length;
		float cellWidth = Screen.width;
		float cellHeight = cellWidth/3;
		
		GUI.skin.label.fontSize = (int)((float)Screen.width/15);
		
		// Row 0 is BACK and row i is level i-1, so there are levelStrings.Length + 1 rows, width/3
		// apart; at 480 px wide that is 160 px.
		for(int i=0; i<(levelNum+1); i++) {
			Rect fillRect = new Rect(xPosition, cellHeight*i + scrollPosition, cellWidth, cellWidth/2);
			if (i == 0){
			    GUI.DrawTexture(fillRect, backButtonImage);
			    
			    Rect labelRect2 = new Rect(xPosition + Screen.width/4.5f, cellHeight*i  + scrollPosition, cellWidth, cellHeight);
			    GUI.Label(labelRect2, "BACK");
			}else{
                GUI.DrawTexture(fillRect, levelBackgroundImage);
		        
                Rect labelRect = new Rect(xPosition + Screen.width/4f, cellHeight*i  + scrollPosition, cellWidth, cellHeight);
                
			    Rect thumbnailRect = new Rect(xPosition + Screen.width/10f, cellHeight*i + scrollPosition + Screen.width/9f, Screen.width/10f, Screen.width/10f);
			    
			    // Rows 5 and up are level indexes 4 and up, matching the i < 4 tap check in
			    // Update.
			    if (demoMode && i >= 5){
			    	GUI.DrawTexture(thumbnailRect, padlockTexture);
			        GUI.Label(labelRect, "FULL   VERSION   ONLY");
			    }else if (levelStates[i-1] == levelState.LOCKED){
			    	GUI.DrawTexture(thumbnailRect, padlockTexture);
			        GUI.Label(labelRect, "LOCKED");
			    }else if (levelStates[i-1] == levelState.NORMAL){
			    	GUI.DrawTexture(thumbnailRect, checkboxEmptyTexture);
			        GUI.Label(labelRect, levelStrings[i-1].Substring(145));
			    }else if (levelStates[i-1] == levelState.BEAT){
			    	GUI.DrawTexture(thumbnailRect, checkboxCheckedTexture);
			        GUI.Label(labelRect, levelStrings[i-1].Substring(145));
			    }
			    
		    }
		}
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.R)){
			resetData();
		}
		if (Input.GetKeyDown(KeyCode.U)){
			unlockAllLevels();
		}
		
		int levelNum = levelStrings.Length;
		
		float cellWidth = Screen.width;
		float cellHeight = cellWidth/3;
		
		// Mathf.Lerp clamps t to 1, so a frame of 1/16 s or longer snaps the scroll straight to
		// its target.
		scrollPosition = Mathf.Lerp(scrollPosition, targetScrollPosition, Time.deltaTime * 16);
		xPosition = Mathf.Lerp(xPosition, xTarget, Time.deltaTime * 8);
		
		// i starts at -1 so i + 1 matches the rows drawn in OnGUI; hit boxes use
		// targetScrollPosition, not the eased value.
		for(int i=-1; i<levelNum; i++){
			Rect rect = new Rect(xPosition, cellHeight * (i + 1) + targetScrollPosition, cellWidth, cellHeight);
			if (Input.GetMouseButtonUp(0)){
				if (Input.mousePosition.x > rect.xMin){
					if (Input.mousePosition.x < rect.xMax){
						// Mouse y counts up from the bottom while GUI rects count down from the
						// top, hence Screen.height minus y.
						if (Screen.height - Input.mousePosition.y > rect.yMin){
							if (Screen.height - Input.mousePosition.y < rect.yMax){
								if (!scrolling){
									if ((demoMode && i < 4) || !demoMode){
									    if (i == -1){
										    deactivate();
										    levelMenuMenuScript.activate();
									    }else if (levelStates[i] != levelState.LOCKED){
									        openLevel(i);
									    }
									}
								}
							}
						}
					}
				}
			}
			if (Input.GetMouseButton(0) && i == -1){ //once a frame, not once a row
				yChange += Input.GetAxis("Mouse Y");
				float threshold = 0.075f;
				// A drag starts once summed Mouse Y movement passes 7.5% of screen width, e.g. 36
				// on a 480 px wide screen.
				if (Mathf.Abs(yChange) > threshold*Screen.width){
					scrolling = true;
				}
			}
			
			if (Input.GetMouseButtonDown(0)){
				newYPosition = (int)Input.mousePosition.y;
				oldYPosition = (int)Input.mousePosition.y;
			}
			
			// This runs once per row, but after the first pass old and new y are equal, so only
			// that pass moves the list; dragging up lowers the target and lifts the rows.
			if (scrolling){
				newYPosition = (int)Input.mousePosition.y;
				targetScrollPosition -= (newYPosition - oldYPosition);
				oldYPosition = (int)Input.mousePosition.y;
			}
		}
		
		// The lower bound is checked last, so it wins when the list is shorter than the screen;
		// e.g. 11 rows of 160 px on an 800 px screen allow -960 to 0.
		if (targetScrollPosition > 0){
			targetScrollPosition = 0;
		}
		if (targetScrollPosition < -cellHeight*(levelStrings.Length + 1) + Screen.height){
			targetScrollPosition = -cellHeight*(levelStrings.Length + 1) + Screen.height;
		}
		
		// Cleared after the tap checks, so a release that ends a drag fires no tap.
		if (Input.GetMouseButtonUp(0)){
			scrolling = false;
			yChange = 0;
		}
	}
}
