/*
 * Shows a "BEGIN LEVEL" button that validates the built level and loads "loadLevel" only when the
 * check passes.
 */
using UnityEngine;

public class levelStarter : MonoBehaviour {

	public builderCubeData builderCubeDataScript;

	void OnGUI () {
		if (GUI.Button(new Rect(Screen.width/2-100,50,200,50),"BEGIN LEVEL")) {
			builderCubeDataScript.updateString(0,0,0);
			// An empty string means the level passed; any other text is printed instead.
			string problem = builderCubeDataScript.testLevelComplete();
			if (problem == string.Empty) {
				Application.LoadLevel("loadLevel");
			}
			else {
				print (problem);
			}
		}
	}
}
