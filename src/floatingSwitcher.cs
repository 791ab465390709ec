/*
 * Toggles floor and side renderers: each call shows them if floating was true, then flips
 * floating.
 */
using UnityEngine;

public class floatingSwitcher : MonoBehaviour {

	public bool floating;

	public GameObject floorObject;
	public GameObject[] sidesObject;

	public void switchFloating(){

		floorObject.renderer.enabled=floating;
		foreach (GameObject wall in sidesObject){
			wall.renderer.enabled=floating;
		}

		floating=!floating;

	}

}
