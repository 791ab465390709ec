/*
 * Turns a click on a cube face into an edit: ADDER builds the selected type beside the face,
 * DELETER removes the parent cube; the grandparent holds the tool.
 */
using UnityEngine;

public class builderCubeFace : MonoBehaviour {

	public builderCube.axis faceAxis;

	void OnMouseDown() {
		if (transform.parent.parent.GetComponent<builderCubeTool>().selectedTool == builderCubeTool.toolType.ADDER) {
			transform.parent.GetComponent<builderCube>().addAdjacentCube(transform.parent.parent.GetComponent<builderCubeTool>().selectedBlockType, faceAxis);
		} else if (transform.parent.parent.GetComponent<builderCubeTool>().selectedTool == builderCubeTool.toolType.DELETER) {
			transform.parent.GetComponent<builderCube>().deleteCube();
		}
	}
}
