/*
 * Fades the level name in and out with a half-opacity black shadow, then loads "gameLevel".
 */
using UnityEngine;

public class levelTitle : MonoBehaviour {

	/// <summary>
	/// Starting at -0.5 hides the text for half a second. It is fully visible from 1.5 s, fades
	/// from 3.5 s and reaches zero at 4.5 s, when the scene loads.
	/// </summary>
	float fadeoutTimer = -0.5f;
	float currentOpacity = -0.5f;
	float timeLimit = 4.0f;
	float fadeoutTime = 3.0f;
	string levelName = string.Empty;

	public GameObject shadowObject;

	void Awake () {
		levelName = PlayerPrefs.GetString("levelString").Substring(145);
		GetComponent<TextMesh>().text = levelName;
	}

	void Update () {

		fadeoutTimer += Time.deltaTime;

		if (fadeoutTimer > timeLimit) {
			Application.LoadLevel("gameLevel");
		}

		if (fadeoutTimer < fadeoutTime) {
			currentOpacity = Mathf.MoveTowards(currentOpacity, 1.0f, Time.deltaTime);
		}
		else {
			currentOpacity = Mathf.MoveTowards(currentOpacity, 0.0f, Time.deltaTime);
		}

		GetComponent<TextMesh>().color = new Color(1.0f, 1.0f, 1.0f, currentOpacity);
		shadowObject.GetComponent<TextMesh>().color = new Color(0.0f, 0.0f, 0.0f, currentOpacity/2.0f);
	}
}
