/*
 * Keeps the editor's current tool and block type, plus one placed flag per colour for starts and
 * targets. builderCube calls canBuild before creating a cube, and it calls changeBlockType when a
 * cube is registered or removed. Through that path, a colour can hold only one start and one
 * target. changeBlockType also keeps builderCubeData.numSnakes in step with the starts, and
 * testLevelComplete later pairs the start and target flags.
 */
using UnityEngine;

public class builderCubeTool : MonoBehaviour {

	public enum toolType {ADDER, DELETER};
	/// <summary>
	/// Read by builderCubeFace on each click to choose between adding and deleting.
	/// </summary>
	public toolType selectedTool;

	public levelData.blockType selectedBlockType;

	/// <summary>
	/// Set true when a start of that colour is registered and false when one is removed.
	/// </summary>
	public bool blueStartPlaced;
	public bool greenStartPlaced;
	public bool orangeStartPlaced;
	public bool purpleStartPlaced;
	public bool redStartPlaced;
	
	public bool blueTargetPlaced;
	public bool greenTargetPlaced;
	public bool orangeTargetPlaced;
	public bool purpleTargetPlaced;
	public bool redTargetPlaced;

	/// <summary>
	/// Materials applied by builderCube to new cubes of each selected type.
	/// </summary>
	public Material wallMaterial;
	public Material blueStartMaterial;
	public Material greenStartMaterial;
	public Material orangeStartMaterial;
	public Material purpleStartMaterial;
	public Material redStartMaterial;
	public Material blueTargetMaterial;
	public Material greenTargetMaterial;
	public Material orangeTargetMaterial;
	public Material purpleTargetMaterial;
	public Material redTargetMaterial;

	/// <summary>
	/// blockAdded true registers a block and false removes one. Starts set their flag and move
	/// numSnakes by one; targets only set their flag; WALL and other types change nothing.
	/// </summary>
	public void changeBlockType (levelData.blockType newBlockType, bool blockAdded) {
		if (newBlockType == levelData.blockType.BLUESTART) {
			blueStartPlaced = blockAdded;
			
			if (blockAdded == true) {
				GetComponent<builderCubeData>().numSnakes += 1;
			} else {
				GetComponent<builderCubeData>().numSnakes -= 1;
			}
		} else if (newBlockType == levelData.blockType.GREENSTART) {
			greenStartPlaced = blockAdded;
			
			if (blockAdded == true) {
				GetComponent<builderCubeData>().numSnakes += 1;
			} else {
				GetComponent<builderCubeData>().numSnakes -= 1;
			}
		} else if (newBlockType == levelData.blockType.ORANGESTART) {
			orangeStartPlaced = blockAdded;
			
			if (blockAdded == true) {
				GetComponent<builderCubeData>().numSnakes += 1;
			} else {
				GetComponent<builderCubeData>().numSnakes -= 1;
			}
		} else if (newBlockType == levelData.blockType.PURPLESTART) {
			purpleStartPlaced = blockAdded;
			
			if (blockAdded == true) {
				GetComponent<builderCubeData>().numSnakes += 1;
			} else {
				GetComponent<builderCubeData>().numSnakes -= 1;
			}
		} else if (newBlockType == levelData.blockType.REDSTART) {
			redStartPlaced = blockAdded;
			
			if (blockAdded == true) {
				GetComponent<builderCubeData>().numSnakes += 1;
			} else {
				GetComponent<builderCubeData>().numSnakes -= 1;
			}
		} else if (newBlockType == levelData.blockType.BLUETARGET) {
			blueTargetPlaced = blockAdded;
		} else if (newBlockType == levelData.blockType.GREENTARGET) {
			greenTargetPlaced = blockAdded;
		} else if (newBlockType == levelData.blockType.ORANGETARGET) {
			orangeTargetPlaced = blockAdded;
		} else if (newBlockType == levelData.blockType.PURPLETARGET) {
			purpleTargetPlaced = blockAdded;
		} else if (newBlockType == levelData.blockType.REDTARGET) {
			redTargetPlaced = blockAdded;
		}
	}

	/// <summary>
	/// Refuses only a start or target whose colour already has one placed; walls and other types
	/// are always allowed. Example: with blueStartPlaced true, BLUESTART returns false, but
	/// BLUETARGET is still allowed if none is placed.
	/// </summary>
	public bool canBuild (levelData.blockType newBlockType) {
		if (blueStartPlaced == true && newBlockType == levelData.blockType.BLUESTART) {
			return false;
		} else if (greenStartPlaced == true && newBlockType == levelData.blockType.GREENSTART) {
			return false;
		} else if (orangeStartPlaced == true && newBlockType == levelData.blockType.ORANGESTART) {
			return false;
		} else if (purpleStartPlaced == true && newBlockType == levelData.blockType.PURPLESTART) {
			return false;
		} else if (redStartPlaced == true && newBlockType == levelData.blockType.REDSTART) {
			return false;
		} else if (blueTargetPlaced == true && newBlockType == levelData.blockType.BLUETARGET) {
			return false;
		} else if (greenTargetPlaced == true && newBlockType == levelData.blockType.GREENTARGET) {
			return false;
		} else if (orangeTargetPlaced == true && newBlockType == levelData.blockType.ORANGETARGET) {
			return false;
		} else if (purpleTargetPlaced == true && newBlockType == levelData.blockType.PURPLETARGET) {
			return false;
		} else if (redTargetPlaced == true && newBlockType == levelData.blockType.REDTARGET) {
			return false;
		} else {
			return true;
		}
	}
}
