using UnityEngine;

public class quitScene : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		Application.Quit();
	}
}
