/*
 * Shows the first child's renderer while the mouse is over this object and hides it on exit.
 */
using UnityEngine;

public class editorCubeFace : MonoBehaviour {
	public Vector3 offset;
	
	void OnMouseOver() {
		if(transform.childCount>0) {
			transform.GetChild(0).renderer.enabled=true;
		}
	}
	void OnMouseExit() {
		if(transform.childCount>0) {
			transform.GetChild(0).renderer.enabled=false;
		}
	}
}
