/*
 * Shows the list of level menus with a BACK row on top and routes taps: BACK slides this list off
 * to the right and loads the mainMenu scene after 0.25 s, while any other row deactivates the
 * level menus, activates the chosen levelMenu and slides this list off to the left. Scrolling,
 * tap-versus-drag detection and clamping work as in levelMenu, but with no extra back row. Drawing
 * happens only while menuMenuOpen is set.
 */
using UnityEngine;
using System.Collections;

public class levelMenuMenu : MonoBehaviour {
	/// <summary>
	/// Index 0 stands for the BACK row; levelMenuNames needs at least as many entries, since OnGUI
	/// labels every index from it.
	/// </summary>
	public levelMenu[] levelMenuScripts;
	public string[] levelMenuNames;
	
	public int menuNumOpen;
	
	public bool menuMenuOpen;
	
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
	
	void Awake () {
		// Starts 1.5 screen widths to the right and eases toward xTarget from there.
		xPosition = Screen.width * 1.5f;
	}
	
	public IEnumerator switchLevel (float delay, string levelName) {
	    xTarget = Screen.width * 1.5f;
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(levelName);
	}
	
	public void deactivate () {
		xTarget = -Screen.width;
	}
	
	public void activate () {
		xTarget = 0;
	}
	
	void openMenu (int index) {
		// Starts at 1 because index 0 is the BACK row; menuNumOpen then records the choice.
		for (int i=1; i<levelMenuScripts.Length; i++){
			levelMenuScripts[i].deactivate();
		}
		menuNumOpen = index;
		levelMenuScripts[index].activate();
		deactivate();
	}
	
	void OnGUI () {
		if (menuMenuOpen){
		    GUI.skin = guiSkin;
		    
		    int levelNum = levelMenuScripts.Length;
		    float cellWidth = Screen.width;
		    float cellHeight = cellWidth/3;
		    
		    GUI.skin.label.fontSize = (int)((float)Screen.width/15);
		    
		    for(int i=0; i<(levelNum); i++){
			    Rect fillRect = new Rect(xPosition, cellHeight*i + scrollPosition, cellWidth, cellWidth/2);
			    if (i == 0){
		    	    GUI.DrawTexture(fillRect, backButtonImage);
		    	}else{
		    		GUI.DrawTexture(fillRect, levelBackgroundImage);
		    	}
			    Rect labelRect = new Rect(xPosition + Screen.width/10f, cellHeight*i  + scrollPosition, cellWidth, cellHeight);
			    GUI.Label(labelRect, levelMenuNames[i]);
		    }
	    }
	}
	
	void Update () {
		int levelNum = levelMenuScripts.Length;
		
		float cellWidth = Screen.width;
		float cellHeight = cellWidth/3;
		
		scrollPosition = Mathf.Lerp(scrollPosition, targetScrollPosition, Time.deltaTime * 16);
		xPosition = Mathf.Lerp(xPosition, xTarget, Time.deltaTime * 8);
		
		for(int i=0; i<levelNum; i++){
			Rect rect = new Rect(xPosition, cellHeight * i + targetScrollPosition, cellWidth, cellHeight);
			if (Input.GetMouseButtonUp(0)){
				if (Input.mousePosition.x > rect.xMin){
					if (Input.mousePosition.x < rect.xMax){
						if (Screen.height - Input.mousePosition.y > rect.yMin){
							if (Screen.height - Input.mousePosition.y < rect.yMax){
								if (!scrolling){
									if (i == 0){
									    // The 0.25 s delay lets the slide-out started in
									    // switchLevel play before the scene loads.
									    StartCoroutine(switchLevel(.25f, "mainMenu"));
									}else{
									    openMenu(i);
									}
								}
							}
						}
					}
				}
			}
			if (Input.GetMouseButton(0) && i == 0){ //once a frame, not once a row
				yChange += Input.GetAxis("Mouse Y");
				float threshold = 0.075f;
				if (Mathf.Abs(yChange) > threshold*Screen.width){
					scrolling = true;
				}
			}
			
			if (Input.GetMouseButtonDown(0)){
				newYPosition = (int)Input.mousePosition.y;
				oldYPosition = (int)Input.mousePosition.y;
			}
			
			if (scrolling){
				newYPosition = (int)Input.mousePosition.y;
				targetScrollPosition -= (newYPosition - oldYPosition);
				oldYPosition = (int)Input.mousePosition.y;
			}
		}
		
		if (targetScrollPosition > 0){
			targetScrollPosition = 0;
		}
		// The row count is exactly levelMenuScripts.Length here, so the scroll floor has no extra
		// back row.
		if (targetScrollPosition < -cellHeight*levelMenuScripts.Length + Screen.height){
			targetScrollPosition = -cellHeight*levelMenuScripts.Length + Screen.height;
		}
		
		if (Input.GetMouseButtonUp(0)){
			scrolling = false;
			yChange = 0;
		}
	}
}
