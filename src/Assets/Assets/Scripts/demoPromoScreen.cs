/*
 * Forwards to level selection or, after storing the next story level in PlayerPrefs, to its title
 * screen.
 */
using UnityEngine;

public class demoPromoScreen : MonoBehaviour {
	public int promoScreen=0;
	public Texture2D promoScreenImage;
	public string nextLevelString;
	
 	// Use this for initialization
	void Awake () {
		if(promoScreen==4) {
			Application.LoadLevel("levelSelect");
		} else {
			PlayerPrefs.SetString("levelString",nextLevelString);
			PlayerPrefs.SetString("levelMode","STORY");
			// Scans indices 0 to 49; the last match wins, and none leaves levelNumber unchanged.
			for (int i=0; i<50; i++){
				if (levels.getLevelData(i) == nextLevelString){
					PlayerPrefs.SetInt("levelNumber", i);
				}
			}
			Application.LoadLevel("levelTitle");					
		}
	}
	void OnGUI() {
	}
}
