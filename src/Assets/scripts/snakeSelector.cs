/*
 * Chooses which snake a left press (without Left Shift) grabs: the one whose endPointPosition is
 * nearest the cursor on screen, if within selectRadius of the screen height. setActiveFlags marks
 * it active and last clicked and clears the others. Release clears every snakeActive flag but
 * leaves lastClicked, so that snake keeps Backspace control.
 */
using UnityEngine;

public class snakeSelector : MonoBehaviour {

    public Camera cam;
    public snake[] snakeList;

    private float selectRadius = 0.075f;
    private snake selectedSnake;

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0) && !Input.GetKey(KeyCode.LeftShift)) {
            // Starts from the first snake, so snakeList must not be empty; a tie keeps the earlier
            // snake because the comparison is strict.
            snake closestSnake = snakeList[0];
            for (int i = 0; i < snakeList.Length; i++) {
                Vector2 posI = cam.WorldToScreenPoint(snakeList[i].endPointPosition);
                Vector2 mousePos = Input.mousePosition;
                Vector2 posD = cam.WorldToScreenPoint(closestSnake.endPointPosition);
                if (Vector2.Distance(posI, mousePos) < Vector2.Distance(posD, mousePos)) {
                    closestSnake = snakeList[i];
                }
            }
            if (Vector2.Distance(Input.mousePosition, cam.WorldToScreenPoint(closestSnake.endPointPosition)) < selectRadius * Screen.height) {
                selectedSnake = closestSnake;
                setActiveFlags();
            }
        }
        if (Input.GetMouseButtonUp(0)) {
            selectedSnake = null;
            for (int i = 0; i < snakeList.Length; i++) { snakeList[i].snakeActive = false; }
        }

	}

    private void setActiveFlags() {
        if (selectedSnake) {
            for (int i = 0; i < snakeList.Length; i++) {
                if (snakeList[i] == selectedSnake) {
                    snakeList[i].lastClicked = true;
                    snakeList[i].snakeActive = true;
                }
                else {
                    snakeList[i].lastClicked = false;
                    snakeList[i].snakeActive = false;
                }
            }
        }
    }
}
