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
			Application.LoadLevel("levelTitle");					
		}
	}
	void OnGUI() {
	}
}
