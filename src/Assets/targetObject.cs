/*
 * Hides this object's renderer once checkWin reports the level won, checking every frame.
 */
using UnityEngine;

public class targetObject : MonoBehaviour {
	private levelData levelDataScript;

	void Start () {
		levelDataScript = GameObject.Find("levelData").GetComponent<levelData>();
	}
	
	void Update () {
		if (levelDataScript.checkWin()) {
			renderer.enabled = false;
		}
	}
}
