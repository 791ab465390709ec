/*
 * Each call to switchAllColors advances a four-step colour setup and recolours every object tagged
 * walls that has a MeshRenderer.
 */
using UnityEngine;

public class colorSwitcher : MonoBehaviour {

	public Color lightColor;
	public Color darkColor;

	public int currentSetup;

	public void switchAllColors(){

		// Steps through 0, 1, 2 and 3, then wraps back to 0.
		currentSetup+=1;
		if (currentSetup>=4) {
			currentSetup=0;
		}

		GameObject[] cubes = GameObject.FindGameObjectsWithTag("walls");

		foreach (GameObject cube in cubes) {

			if (currentSetup==0) {
				if (cube.GetComponent<MeshRenderer>()) {
					// Objects carrying builderCube are recoloured only when wallBlock is set;
					// other tagged objects always are.
					if (cube.GetComponent<builderCube>()) {
						if (cube.GetComponent<builderCube>().wallBlock) {
							cube.renderer.material.color=lightColor;
						}
					} else {
						cube.renderer.material.color=lightColor;
					}
				}
			} else if (currentSetup==1) {
				if (cube.GetComponent<MeshRenderer>()) {
					if (cube.GetComponent<builderCube>()) {
						if (cube.GetComponent<builderCube>().wallBlock) {
							cube.renderer.material.color=darkColor;
						}
					} else {
						cube.renderer.material.color=darkColor;
					}
				}
			} else if (currentSetup==2) {
				if (cube.GetComponent<MeshRenderer>()) {
					// In setups 2 and 3, floor and side surfaces take the opposite colour from the
					// walls. This check comes first, so such a surface is recoloured even on a
					// builderCube without wallBlock.
					if (cube.renderer.material.name.StartsWith("floorSurface") || cube.renderer.material.name.StartsWith("sidesSurface")) {
						cube.renderer.material.color=darkColor;
					} else if (cube.GetComponent<builderCube>()) {
						if (cube.GetComponent<builderCube>().wallBlock) {
							cube.renderer.material.color=lightColor;
						}
					} else {
						cube.renderer.material.color=lightColor;
					}
				}
			} else if (currentSetup==3) {
				if (cube.GetComponent<MeshRenderer>()) {
					if (cube.renderer.material.name.StartsWith("floorSurface") || cube.renderer.material.name.StartsWith("sidesSurface")) {
						cube.renderer.material.color=lightColor;
					} else if (cube.GetComponent<builderCube>()) {
						if (cube.GetComponent<builderCube>().wallBlock) {
							cube.renderer.material.color=darkColor;
						}
					} else {
						cube.renderer.material.color=darkColor;
					}
				}
			}

		}
	}

}
