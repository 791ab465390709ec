/*
 * Draws the title screen as a logo above six fixed buttons and slides the whole block vertically.
 * Awake drops it in from three screen heights above, and a tap on any button sends it up off the
 * screen while a coroutine loads that button's scene 0.75 s later. OnGUI and Update both place
 * everything relative to yPosition, which eases toward yTarget each frame. Drawn images and tap
 * areas are computed separately, so a layout change must be made in both.
 */
using UnityEngine;
using System.Collections;

public class mainMenu : MonoBehaviour {
	public string[] sceneNames;
	public string[] buttonNames;
	
	public Texture2D levelBackgroundImage;
	public Texture2D logoImage;
	public Texture2D levelSmallBackgroundImage;
	
	public GUISkin guiSkin;
	
	public float yTarget;
	public float yPosition;
	
	/// <summary>
	/// Only waits and loads; callers start the slide-out with deactivate() first.
	/// </summary>
	public IEnumerator switchLevel (float delay, string levelName) {
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(levelName);
	}
	
	public void deactivate () {
		yTarget = -Screen.height;
	}
	
	public void activate () {
		// Puts the first button's top at 40% of screen height, e.g. 320 px on an 800 px tall
		// screen.
		yTarget = Screen.height/2.5f;
	}
	
	void Awake () {
		// Three screen heights above the top, so activate() makes the menu ease down into place.
		yPosition = -Screen.height * 3;
		activate();
	}
	
	void OnGUI () {
		GUI.skin = guiSkin;
		
		int levelNum = sceneNames.Length;
		
		float cellWidth = Screen.width;
		float cellHeight = cellWidth/4.5f;
		
		GUI.skin.label.fontSize = (int)((float)Screen.width/15);
		
		// The logo is a square one screen width wide, drawn Screen.height/2.5 above the first
		// button, so at rest its top sits at y = 0.
		Rect logoRect = new Rect(0, yPosition - Screen.height/2.5f, cellWidth, cellWidth);
		GUI.DrawTexture(logoRect, logoImage);
	    
	    // Rows are drawn at yPosition plus 0, width/4.56, width/2.25 and width/1.5; at 480 px wide
	    // that is about 0, 105, 213 and 320 px.
	    Rect fillRect = new Rect(0, yPosition, cellWidth, cellWidth/2);
	    GUI.DrawTexture(fillRect, levelBackgroundImage);
	    
	    Rect labelRect = new Rect(cellWidth/10, yPosition, cellWidth, cellHeight);
	    GUI.Label(labelRect, "PLAY   SNAKES");
	    
	    fillRect = new Rect(0, yPosition + cellWidth/4.56f, cellWidth/2, cellWidth/4);
	    GUI.DrawTexture(fillRect, levelSmallBackgroundImage);
	    
	    labelRect = new Rect(cellWidth/10, yPosition + cellWidth/4.56f, cellWidth, cellHeight);
	    GUI.Label(labelRect, "LEARN");
	    
	    fillRect = new Rect(cellWidth/2, yPosition + cellWidth/4.56f, cellWidth/2, cellWidth/4);
	    GUI.DrawTexture(fillRect, levelSmallBackgroundImage);
	    
	    labelRect = new Rect(cellWidth/1.64f, yPosition + cellWidth/4.56f, cellWidth, cellHeight);
	    GUI.Label(labelRect, "CREATE");
	    
	    fillRect = new Rect(0, yPosition + cellWidth/2.25f, cellWidth/2, cellWidth/4);
	    GUI.DrawTexture(fillRect, levelSmallBackgroundImage);
	    
	    labelRect = new Rect(cellWidth/10, yPosition + cellWidth/2.25f, cellWidth, cellHeight);
	    GUI.Label(labelRect, "OPTIONS");
	    
	    fillRect = new Rect(cellWidth/2, yPosition + cellWidth/2.25f, cellWidth/2, cellWidth/4);
	    GUI.DrawTexture(fillRect, levelSmallBackgroundImage);
	    
	    labelRect = new Rect(cellWidth/1.64f, yPosition + cellWidth/2.25f, cellWidth, cellHeight);
	    GUI.Label(labelRect, "ABOUT");
	    
	    fillRect = new Rect(0, yPosition + cellWidth/1.5f, cellWidth, cellWidth/2);
	    GUI.DrawTexture(fillRect, levelBackgroundImage);
	    
	    labelRect = new Rect(cellWidth/10, yPosition + cellWidth/1.5f, cellWidth, cellHeight);
	    GUI.Label(labelRect, "QUIT   SNAKES");
	}
	
	void Update () {
		int levelNum = sceneNames.Length;
		
		float cellWidth = Screen.width;
		float cellHeight = cellWidth/4.5f;
		
		// Covers deltaTime×3 of the remaining gap per frame, slower than the list menus.
		yPosition = Mathf.Lerp(yPosition, yTarget, Time.deltaTime * 3);
		
		// Taps are tested on release, with y measured from the top as in the GUI, hence
		// Screen.height minus mouse y.
		if (Input.GetMouseButtonUp(0)){
			// PLAY's area is width/4 tall, e.g. 0–120 px at 480 px wide; the second-row areas
			// start at width/4, not at width/4.56 where their images are drawn.
			Rect rect = new Rect(0, yPosition, cellWidth, cellWidth/4);
			if (Input.mousePosition.x > rect.xMin){
				if (Input.mousePosition.x < rect.xMax){
					if (Screen.height - Input.mousePosition.y > rect.yMin){
						if (Screen.height - Input.mousePosition.y < rect.yMax){
							deactivate();
							StartCoroutine(switchLevel(.75f, "levelSelect"));
						}
					}
				}
			}
			// Each area's height is the gap to the next row's start, width/2.25 - width/4, so
			// areas tile without overlap; left half here, right half below.
			rect = new Rect(0, yPosition + cellWidth/4, cellWidth/2, cellWidth/2.25f - cellWidth/4);
			if (Input.mousePosition.x > rect.xMin){
				if (Input.mousePosition.x < rect.xMax){
					if (Screen.height - Input.mousePosition.y > rect.yMin){
						if (Screen.height - Input.mousePosition.y < rect.yMax){
							deactivate();
							StartCoroutine(switchLevel(.75f, "helpMenu"));
						}
					}
				}
			}
			rect = new Rect(cellWidth/2, yPosition + cellWidth/4, cellWidth/2, cellWidth/2.25f - cellWidth/4);
			if (Input.mousePosition.x > rect.xMin){
				if (Input.mousePosition.x < rect.xMax){
					if (Screen.height - Input.mousePosition.y > rect.yMin){
						if (Screen.height - Input.mousePosition.y < rect.yMax){
							deactivate();
							StartCoroutine(switchLevel(.75f, "buildLevel"));
						}
					}
				}
			}
			rect = new Rect(0, yPosition + cellWidth/2.25f, cellWidth/2, cellWidth/1.5f - cellWidth/2.25f);
			if (Input.mousePosition.x > rect.xMin){
				if (Input.mousePosition.x < rect.xMax){
					if (Screen.height - Input.mousePosition.y > rect.yMin){
						if (Screen.height - Input.mousePosition.y < rect.yMax){
							deactivate();
							StartCoroutine(switchLevel(.75f, "optionsMenu"));
						}
					}
				}
			}
			rect = new Rect(cellWidth/2, yPosition + cellWidth/2.25f, cellWidth/2, cellWidth/1.5f - cellWidth/2.25f);
			if (Input.mousePosition.x > rect.xMin){
				if (Input.mousePosition.x < rect.xMax){
					if (Screen.height - Input.mousePosition.y > rect.yMin){
						if (Screen.height - Input.mousePosition.y < rect.yMax){
							deactivate();
							StartCoroutine(switchLevel(.75f, "about"));
						}
					}
				}
			}
			// QUIT's area is width/4 tall from width/1.5, like PLAY's.
			rect = new Rect(0, yPosition + cellWidth/1.5f, cellWidth, cellWidth/4);
			if (Input.mousePosition.x > rect.xMin){
				if (Input.mousePosition.x < rect.xMax){
					if (Screen.height - Input.mousePosition.y > rect.yMin){
						if (Screen.height - Input.mousePosition.y < rect.yMax){
							deactivate();
							StartCoroutine(switchLevel(.75f, "quit"));
						}
					}
				}
			}
		}
	}
}
