/*
 * Holds a single public dragging flag that starts false; nothing in this class changes it.
 */
using UnityEngine;

public class fakeSnakeController : MonoBehaviour {

    public bool dragging = false;
}
