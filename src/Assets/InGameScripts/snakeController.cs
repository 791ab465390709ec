/*
 * Lets the player drag up to five snakes cell by cell through levelDataScript.blockArray, updating
 * numBlocks and rechecking the win after every step. initializeController must run first, because
 * until it does Update returns at once. A mouse press picks the nearest head. While the button is
 * held, each drag past the pick radius becomes one step along the world axis that looks closest on
 * screen: the snake grows, or retracts if the step lands on the cell it just left. Backspace
 * retracts the snake that was picked last.
 */
using UnityEngine;
using System.Collections.Generic;

public class snakeController : MonoBehaviour {
	public levelData levelDataScript;
	public GameObject[] snakeBlockPrefabs;
	public GameObject[] snakeHeads;

	public bool dragging;
	public bool paused;
	public bool guiHover;

	/// <summary>
	/// This is a fraction of Screen.height: on a 1136-pixel screen it comes to 85.2 pixels. That is
	/// both the reach for picking a head and the drag distance that triggers a step.
	/// </summary>
	private float pickRadius = 0.075f;
	/// <summary>
	/// These are parallel lists for each snake. snakeCells runs from the start cell (index 0) to
	/// the head. originalTypes holds the grid value each cell had before the snake took it.
	/// bodyBlocks holds the body object on cell k, so it is one shorter than snakeCells.
	/// </summary>
	private List<Vector3>[] snakeCells;
	private List<levelData.blockType>[] originalTypes;
	private List<GameObject>[] bodyBlocks;
	private int pickedSnake = -1;
	private int lastPickedSnake = -1;

	private Vector3[] axes = {
		new Vector3(1, 0, 0), new Vector3(-1, 0, 0),
		new Vector3(0, 1, 0), new Vector3(0, -1, 0),
		new Vector3(0, 0, 1), new Vector3(0, 0, -1)
	};

	/// <summary>
	/// Heads are snapped to the nearest whole cell, so (2.4, 0.6, 3) becomes (2, 1, 3). Slots
	/// without a head stay null, and snakePresent reads them as no snake.
	/// </summary>
	public void initializeController(){
		snakeCells = new List<Vector3>[5];
		originalTypes = new List<levelData.blockType>[5];
		bodyBlocks = new List<GameObject>[5];
		pickedSnake = -1;
		lastPickedSnake = -1;
		dragging = false;

		for (int i=0; i<5 && i<snakeHeads.Length; i++){
			if (snakeHeads[i]) {
				Vector3 p = snakeHeads[i].transform.position;
				Vector3 cell = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
				snakeCells[i] = new List<Vector3>();
				snakeCells[i].Add(cell);
				originalTypes[i] = new List<levelData.blockType>();
				originalTypes[i].Add(levelDataScript.blockArray[(int)cell.x, (int)cell.y, (int)cell.z]);
				bodyBlocks[i] = new List<GameObject>();
			}
		}
	}

	bool snakePresent(int i){
		return snakeCells != null && i >= 0 && i < 5 && snakeCells[i] != null && snakeHeads[i];
	}

	/// <summary>
	/// Projects the head, and the head plus each axis, to screen and keeps the axis whose on-screen
	/// direction is at the smallest angle to the mouse. Axes seen end-on are skipped, and if all
	/// are skipped, +x is returned.
	/// </summary>
	Vector3 closestAxis(Vector3 headPos, Vector2 mousePos){
		Vector2 headScreen = Camera.main.WorldToScreenPoint(headPos);
		Vector2 mouseDir = mousePos - headScreen;
		Vector3 best = axes[0];
		float bestAngle = 360f;
		for (int a=0; a<6; a++){
			Vector2 axisDir = (Vector2)Camera.main.WorldToScreenPoint(headPos + axes[a]) - headScreen;
			if (axisDir.magnitude < 0.001f) {
				continue;
			}
			float angle = Vector2.Angle(mouseDir, axisDir);
			if (angle < bestAngle) {
				bestAngle = angle;
				best = axes[a];
			}
		}
		return best;
	}

	void growSnake(int i, Vector3 pos){
		if (levelDataScript.won || levelDataScript.numBlocks[i] <= 0) {
			return;
		}
		if (pos.x < 0 || pos.x > 4 || pos.y < 0 || pos.y > 4 || pos.z < 0 || pos.z > 4) {
			return;
		}
		int x = (int)pos.x;
		int y = (int)pos.y;
		int z = (int)pos.z;
		levelData.blockType cellType = levelDataScript.blockArray[x,y,z];
		// Only empty cells, or values from BLUETARGET to REDTARGET in enum order, can be entered.
		if (cellType != levelData.blockType.NOTHING && (cellType < levelData.blockType.BLUETARGET || cellType > levelData.blockType.REDTARGET)) {
			return;
		}

		Vector3 front = snakeCells[i][snakeCells[i].Count - 1];
		// The old value is saved before the overwrite so retractSnake can restore it. The cell
		// then holds the value i places after BLUESTART.
		originalTypes[i].Add(cellType);
		levelDataScript.blockArray[x,y,z] = levelData.blockType.BLUESTART + i;
		levelDataScript.numBlocks[i]--;
		bodyBlocks[i].Add(Instantiate(snakeBlockPrefabs[i], front, Quaternion.identity) as GameObject);
		snakeCells[i].Add(pos);
		snakeHeads[i].transform.position = pos;

		levelDataScript.won = levelDataScript.checkWin();
	}

	public void retractSnake(int i){
		if (!snakePresent(i) || levelDataScript.won) {
			return;
		}
		int last = snakeCells[i].Count - 1;
		// The start cell is never removed, so a snake never shrinks below one cell.
		if (last < 1) {
			return;
		}

		Vector3 pos = snakeCells[i][last];
		levelDataScript.blockArray[(int)pos.x, (int)pos.y, (int)pos.z] = originalTypes[i][last];
		snakeCells[i].RemoveAt(last);
		originalTypes[i].RemoveAt(last);
		levelDataScript.numBlocks[i]++;
		snakeHeads[i].transform.position = snakeCells[i][last - 1];
		Destroy(bodyBlocks[i][last - 1]);
		bodyBlocks[i].RemoveAt(last - 1);

		levelDataScript.won = levelDataScript.checkWin();
	}

	void Update(){
		if (snakeCells == null) {
			return;
		}
		Vector2 mousePos = Input.mousePosition;
		float radius = pickRadius * Screen.height;

		if (Input.GetMouseButtonDown(0) && !guiHover && !paused && !levelDataScript.won) {
			pickedSnake = -1;
			// Starting at radius ignores heads that are farther away, and the closest head wins.
			float bestDist = radius;
			for (int i=0; i<5; i++){
				if (snakePresent(i)) {
					float dist = Vector2.Distance(mousePos, Camera.main.WorldToScreenPoint(snakeHeads[i].transform.position));
					if (dist < bestDist) {
						bestDist = dist;
						pickedSnake = i;
					}
				}
			}
			if (pickedSnake != -1) {
				lastPickedSnake = pickedSnake;
				dragging = true;
			}
		}

		if (pickedSnake != -1 && Input.GetMouseButton(0)) {
			Vector3 headPos = snakeHeads[pickedSnake].transform.position;
			if (Vector2.Distance(mousePos, Camera.main.WorldToScreenPoint(headPos)) > radius) {
				List<Vector3> cells = snakeCells[pickedSnake];
				Vector3 next = cells[cells.Count - 1] + closestAxis(headPos, mousePos);
				// At most one step is taken per frame, and a step back onto the previous cell
				// undoes the last one.
				if (cells.Count > 1 && next == cells[cells.Count - 2]) {
					retractSnake(pickedSnake);
				} else {
					growSnake(pickedSnake, next);
				}
			}
		} else if (!Input.GetMouseButton(0)) {
			pickedSnake = -1;
			dragging = false;
		}

		if (Input.GetKeyDown(KeyCode.Backspace) && lastPickedSnake != -1) {
			retractSnake(lastPickedSnake);
		}
	}
}
