/*
 * Handles one cube in the level editor grid, either placing a neighbour cube on a clicked side or
 * deleting itself. A new cube is checked against builderCubeTool.canBuild and the grid bounds,
 * then cloned from the prefab. It is styled by the parent's selected block type, colour setup and
 * texture, re-parented, and registered through addToLevelData. Registration and removal both write
 * the cell into builderCubeData.blockArray, update the placed flags and snake count in
 * builderCubeTool, and rewrite that cell of the level string.
 */
using UnityEngine;

public class builderCube : MonoBehaviour {
	
	/// <summary>
	/// Side of a cube; each value maps to a one-unit step along that signed axis in
	/// addAdjacentCube.
	/// </summary>
	public enum axis {XPOS, XNEG, YPOS, YNEG, ZPOS, ZNEG};

	public levelData.blockType builderCubeBlockType;

	public GameObject builderCubePrefab;
	public Mesh snakeHeadMesh;
	public Mesh blockMesh;

	/// <summary>
	/// Floor cubes ignore deleteCube, so the base of the build stays in place.
	/// </summary>
	public bool floor = false;
	/// <summary>
	/// True for walls, false for start and target cubes; set on each new cube in addAdjacentCube.
	/// </summary>
	public bool wallBlock;

	/// <summary>
	/// Returns false without building when the tool refuses the type or the neighbour would leave
	/// the grid; otherwise it builds and registers the cube and returns true.
	/// </summary>
	public bool addAdjacentCube(levelData.blockType newBlockType, axis newCubeAxis) {
		if (transform.parent.GetComponent<builderCubeTool>().canBuild(newBlockType) == false) {
			return false;
		} else {
			// the maximum height that cubes can be built
			int maxHeight = 5;

			GameObject newCube;

			// examine the new cube's axis, verify it doesn't exceed the maximum height, then build it
			if (newCubeAxis == axis.XPOS) {
				// Example: a cube at x = 4 cannot grow in XPOS because 4 + 1 < 5 fails, while one
				// at x = 3 places its neighbour at x = 4.
				if (transform.position.x + 1 < maxHeight) {
					newCube = Instantiate(builderCubePrefab, transform.position + new Vector3(1, 0, 0), Quaternion.identity) as GameObject;
				} else {
					return false;
				}
			} else if (newCubeAxis == axis.XNEG) {
				if (transform.position.x - 1 >= 0) {
					newCube = Instantiate(builderCubePrefab, transform.position + new Vector3(-1, 0, 0), Quaternion.identity) as GameObject;
				} else {
					return false;
				}
			} else if (newCubeAxis == axis.YPOS) {
				if (transform.position.y + 1 < maxHeight) {
					newCube = Instantiate(builderCubePrefab, transform.position + new Vector3(0, 1, 0), Quaternion.identity) as GameObject;
				} else {
					return false;
				}
			} else if (newCubeAxis == axis.YNEG) {
				if (transform.position.y - 1 >= 0) {
					newCube = Instantiate(builderCubePrefab, transform.position + new Vector3(0, -1, 0), Quaternion.identity) as GameObject;
				} else {
					return false;
				}
			} else if (newCubeAxis == axis.ZPOS) {
				if (transform.position.z + 1 < maxHeight) {
					newCube = Instantiate(builderCubePrefab, transform.position + new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
				} else {
					return false;
				}
			} else {
				if (transform.position.z - 1 >= 0) {
					newCube = Instantiate(builderCubePrefab, transform.position + new Vector3(0, 0, -1), Quaternion.identity) as GameObject;
				} else {
					return false;
				}
			}

			// Look and mesh come from the tool's selectedBlockType, while the stored type below
			// comes from newBlockType; builderCubeFace passes the selected type, so the two match
			// on that path.
			if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.WALL) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().wallMaterial;

				// Walls are light in colour setups 0 and 2 and dark otherwise, the same split
				// builderCubeData uses for blockColor.
				if (transform.parent.GetComponent<colorSwitcher>().currentSetup == 0 || transform.parent.GetComponent<colorSwitcher>().currentSetup == 2) {
					newCube.renderer.material.color = transform.parent.GetComponent<colorSwitcher>().lightColor;
				} else {
					newCube.renderer.material.color = transform.parent.GetComponent<colorSwitcher>().darkColor;
				}

				// Uses the texture at the switcher's current index, the same index builderCubeData
				// writes as blockTexture.
				newCube.renderer.material.mainTexture = transform.parent.GetComponent<textureSwitcher>().textures[transform.parent.GetComponent<textureSwitcher>().currentTexture];

				newCube.GetComponent<MeshFilter>().mesh = blockMesh;

				newCube.GetComponent<builderCube>().wallBlock = true;

				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.BLUESTART) {

				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().blueStartMaterial;

				newCube.GetComponent<MeshFilter>().mesh = snakeHeadMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.GREENSTART) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().greenStartMaterial;

				newCube.GetComponent<MeshFilter>().mesh = snakeHeadMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.ORANGESTART) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().orangeStartMaterial;

				newCube.GetComponent<MeshFilter>().mesh = snakeHeadMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.PURPLESTART) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().purpleStartMaterial;

				newCube.GetComponent<MeshFilter>().mesh = snakeHeadMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.REDSTART) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().redStartMaterial;

				newCube.GetComponent<MeshFilter>().mesh = snakeHeadMesh;
				
				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.BLUETARGET) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().blueTargetMaterial;

				newCube.GetComponent<MeshFilter>().mesh = blockMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.GREENTARGET) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().greenTargetMaterial;

				newCube.GetComponent<MeshFilter>().mesh = blockMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.ORANGETARGET) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().orangeTargetMaterial;

				newCube.GetComponent<MeshFilter>().mesh = blockMesh;
				
				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.PURPLETARGET) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().purpleTargetMaterial;

				newCube.GetComponent<MeshFilter>().mesh = blockMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;
				
			} else if (transform.parent.GetComponent<builderCubeTool>().selectedBlockType == levelData.blockType.REDTARGET) {
				
				newCube.renderer.material = transform.parent.GetComponent<builderCubeTool>().redTargetMaterial;

				newCube.GetComponent<MeshFilter>().mesh = blockMesh;

				newCube.GetComponent<builderCube>().wallBlock = false;

			}

			// The parent must be set before addToLevelData, which looks up the level data and tool
			// on transform.parent.
			newCube.renderer.enabled = true;
			newCube.transform.parent = this.transform.parent;
			newCube.GetComponent<builderCube>().builderCubeBlockType = newBlockType;
			newCube.GetComponent<builderCube>().floor = false;
			newCube.name = "builderCube";
			// Last step: records the cell, sets the placed flag or raises the snake count, and
			// rewrites the level string.
			newCube.GetComponent<builderCube>().addToLevelData();

			return true;
		}
	}

	public void deleteCube() {
		// Unregister before Destroy, while transform.parent still leads to the level data; for a
		// start cube this also lowers numSnakes and frees its colour for canBuild.
		if (!floor) {
			removeFromLevelData();
			Destroy(this.gameObject);
		}
	}

	public void addToLevelData() {
		// Cell indices come from the world position cast to int, so cubes must sit on whole-number
		// positions from 0 to 4.
		transform.parent.GetComponent<builderCubeData>().blockArray[(int)transform.position.x, (int)transform.position.y, (int)transform.position.z] = builderCubeBlockType;

		transform.parent.GetComponent<builderCubeTool>().changeBlockType(builderCubeBlockType, true);

		transform.parent.GetComponent<builderCubeData>().updateString((int)transform.position.x, (int)transform.position.y, (int)transform.position.z);
	}

	public void removeFromLevelData() {
		// Mirror of addToLevelData: the cell goes back to NOTHING and changeBlockType clears the
		// flag with false.
		transform.parent.GetComponent<builderCubeData>().blockArray[(int)transform.position.x, (int)transform.position.y, (int)transform.position.z] = levelData.blockType.NOTHING;

		transform.parent.GetComponent<builderCubeTool>().changeBlockType(builderCubeBlockType, false);

		transform.parent.GetComponent<builderCubeData>().updateString((int)transform.position.x, (int)transform.position.y, (int)transform.position.z);
	}
}
