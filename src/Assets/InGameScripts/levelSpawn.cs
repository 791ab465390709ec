/*
 * Builds a level from a 5×5×5 grid of block types: each start or target cell gets its colour's
 * prefab at the cell's coordinates, and each start object is also stored as that colour's snake
 * head. It then styles the scene from levelDataScript, with background, wall and floor materials
 * and light angle, and hides the platform for floating levels. Last, it calls
 * initializeController, so the controller starts with the heads already filled in.
 */
using UnityEngine;

public class levelSpawn : MonoBehaviour {
	public GameObject blueStartPrefab;
	public GameObject greenStartPrefab;
	public GameObject orangeStartPrefab;
	public GameObject purpleStartPrefab;
	public GameObject redStartPrefab;
	
	public GameObject blueTargetPrefab;
	public GameObject greenTargetPrefab;
	public GameObject orangeTargetPrefab;
	public GameObject purpleTargetPrefab;
	public GameObject redTargetPrefab;
	
	public snakeController snakeControllerScript;
	public levelData levelDataScript;
	
	public Material[] wallMeshMaterials;
	
	public Color[] backgroundColors;
	public Material[] backgroundMaterials;
	public GameObject backgroundObject1;
	public GameObject backgroundObject2;
	
	public Camera cam;
	
	public GameObject platformFloorObject;
	public GameObject[] platformWallObjects;
	
	public GameObject wallMeshObject;
	
	public GameObject lightObject;
	
	public void spawnLevel(levelData.blockType[,,] blockArray){
	    // A fresh array each call, indexed blue 0, green 1, orange 2, purple 3, red 4; a colour
	    // with no start cell leaves its slot null, and for duplicate starts the last in x, y, z
	    // order wins.
	    snakeControllerScript.snakeHeads = new GameObject[5];
	
	    // blockArray must be at least 5 in each dimension; block types other than starts and
	    // targets spawn nothing here.
	    for (int x=0; x<5; x++){
		    for (int y=0; y<5; y++){
			    for (int z=0; z<5; z++){
				    GameObject go = null;
			        if (blockArray[x,y,z] == levelData.blockType.BLUESTART){
				        go = Instantiate(blueStartPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
				        snakeControllerScript.snakeHeads[0] = go;
				    }else if (blockArray[x,y,z] == levelData.blockType.GREENSTART){
					    go = Instantiate(greenStartPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
					    snakeControllerScript.snakeHeads[1] = go;
				    }else if (blockArray[x,y,z] == levelData.blockType.ORANGESTART){
					    go = Instantiate(orangeStartPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
					    snakeControllerScript.snakeHeads[2] = go;
				    }else if (blockArray[x,y,z] == levelData.blockType.PURPLESTART){
					    go = Instantiate(purpleStartPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
					    snakeControllerScript.snakeHeads[3] = go;
				    }else if (blockArray[x,y,z] == levelData.blockType.REDSTART){
					    go = Instantiate(redStartPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
					    snakeControllerScript.snakeHeads[4] = go;
				    }else if (blockArray[x,y,z] == levelData.blockType.BLUETARGET){
					    go = Instantiate(blueTargetPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
				    }else if (blockArray[x,y,z] == levelData.blockType.GREENTARGET){
					    go = Instantiate(greenTargetPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
				    }else if (blockArray[x,y,z] == levelData.blockType.ORANGETARGET){
					    go = Instantiate(orangeTargetPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
				    }else if (blockArray[x,y,z] == levelData.blockType.PURPLETARGET){
					    go = Instantiate(purpleTargetPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
				    }else if (blockArray[x,y,z] == levelData.blockType.REDTARGET){
					    go = Instantiate(redTargetPrefab, new Vector3(x,y,z), Quaternion.identity) as GameObject;
				    }
			    }
		    } 
	    }
	    
	    // One enum value indexes both backgroundMaterials and backgroundColors, so both need an
	    // entry for every value.
	    backgroundObject1.renderer.material = backgroundMaterials[(int)(levelDataScript.backgroundColor)];
	    backgroundObject2.renderer.material = backgroundMaterials[(int)(levelDataScript.backgroundColor)];
	    cam.backgroundColor = backgroundColors[(int)(levelDataScript.backgroundColor)];
	    
	    // Materials come in pairs per block texture: index = texture*2 + colour, e.g. texture 2
	    // with colour 1 gives 5; a colour of 0 or 1 stays within its texture's pair.
	    wallMeshObject.renderer.material = wallMeshMaterials[(int)(levelDataScript.blockTexture)*2 + (int)(levelDataScript.blockColor)];
	    platformFloorObject.renderer.material = wallMeshMaterials[(int)(levelDataScript.blockTexture)*2 + (int)(levelDataScript.groundColor)];
	    if (levelDataScript.floating){
	    	platformFloorObject.renderer.enabled = false;
	    }
	    // platformWallObjects needs at least 8 entries; floating levels still get the materials
	    // but stop rendering floor and walls.
	    for (int i=0; i<8; i++){
	        platformWallObjects[i].renderer.material = wallMeshMaterials[(int)(levelDataScript.blockTexture)*2 + (int)(levelDataScript.wallColor)];
	        if (levelDataScript.floating){
	    	    platformWallObjects[i].renderer.enabled = false;
	        }
	    }
	    
	    // Pitch is fixed at 45 degrees; only the yaw comes from the level.
	    lightObject.transform.rotation = Quaternion.Euler(45.0f, levelDataScript.lightAngle, 0);
	    
	    // Called after snakeHeads is filled.
	    snakeControllerScript.initializeController();
    }
}
