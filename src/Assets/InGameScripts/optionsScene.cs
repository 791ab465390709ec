/*
 * Shows placeholder text and a back button that drop in from above; tapping the button lifts them
 * away and loads the mainMenu scene half a second later.
 */
using UnityEngine;
using System.Collections;

public class optionsScene : MonoBehaviour {
	public GUISkin guiSkin;
	
	public Texture2D backImage;
	
	private string aboutString;
	
	private float yPosition;
	private float yTarget;
	
	public IEnumerator switchLevel (float delay, string levelName) {
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(levelName);
	}
	
	public void deactivate () {
		// 1.5 screen heights up clears both the text and the button below it.
		yTarget = -Screen.height * 1.5f;
	}
	
	void Awake () {
		// The text starts one screen height above and eases down to y = 0.
		yTarget = 0;
		yPosition = -Screen.height;
		aboutString = "Nothin' here yet...";
	}
	
	void OnGUI () {
		GUI.skin = guiSkin;
		
		float cellWidth = Screen.width;
		float cellHeight = cellWidth/4.5f;
		
		GUI.skin.label.fontSize = (int)((float)Screen.width/15);
		
		GUI.Label(new Rect(0, yPosition, Screen.width, Screen.height), aboutString);
		
		// Drawn at Screen.height/1.2 below yPosition, e.g. about 667 px on an 800 px screen;
		// Update rebuilds the same rect for its hit test, so the two must stay in step.
		Rect backButtonRect = new Rect(0, Screen.height/1.2f + yPosition, cellWidth, cellWidth/2);
		GUI.DrawTexture(backButtonRect, backImage);
	}
	
	void Update () {
		float cellWidth = Screen.width;
		float cellHeight = cellWidth/3;
		
		yPosition = Mathf.Lerp(yPosition, yTarget, Time.deltaTime * 3);
		
		Rect backButtonRect = new Rect(0, Screen.height/1.2f + yPosition, cellWidth, cellWidth/2);
		
		if (Input.GetMouseButtonUp(0)){
			if (Input.mousePosition.x > backButtonRect.xMin){
				if (Input.mousePosition.x < backButtonRect.xMax){
					if (Screen.height - Input.mousePosition.y > backButtonRect.yMin){
						if (Screen.height - Input.mousePosition.y < backButtonRect.yMax){
							deactivate();
							StartCoroutine(switchLevel(.5f, "mainMenu"));
						}
					}
				}
			}
		}
	}
}
