/*
 * Keeps a snake-head object on its snake's head and, once the level is won, bounces and pulses it.
 */
using UnityEngine;

public class snakeHeadBounce : MonoBehaviour {
	private Vector3 currentPos;
	public levelData levelDataScript;
	public snakeController snakeControllerScript;
	public int snakeIndex;
	public int snakeLength;

	void Start () {
		levelDataScript = GameObject.Find("levelData").GetComponent<levelData>();
		snakeControllerScript = GameObject.Find("levelData").GetComponent<snakeController>();
		// Snake length sets the phase offset below, so heads of different lengths bounce out of
		// step.
		snakeLength = levelDataScript.numBlocks[snakeIndex] - 3;
		transform.Rotate(-90, 0, 0);
	}

	/// <summary>
	/// LateUpdate reads the head after the frame's Update calls; height peaks at 1/3.5, about 0.29,
	/// and scale dips by at most 1/30.
	/// </summary>
	void LateUpdate () {
		currentPos = snakeControllerScript.snakeHeads[snakeIndex].transform.position;
		if (levelDataScript.won) {
			float yPosition = Mathf.Abs(Mathf.Sin((Time.time + (snakeLength / 10f)) * 5))/3.5f;
			transform.position = currentPos + new Vector3(0, yPosition, 0);
			float scale = Mathf.Abs(Mathf.Sin((Time.time + (snakeLength / 10f)) * 5))/30f;
			transform.localScale = new Vector3(1 - scale, 1 - scale, 1 - scale);
		}
	}
}
