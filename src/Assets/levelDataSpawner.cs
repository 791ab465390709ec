/*
 * Turns the grid held in the sibling levelData into scene objects and connects them to the shared
 * scripts. spawnLevel runs the steps in order. spawnBlocks instantiates a prefab at each non-empty
 * cell, one world unit per cell, and records which start colours exist. The next three steps use
 * those flags and objects to give each snake its audio, camera and array references and to fill
 * snakeSelector.snakeList and cubeArray.targets. The last two apply the colour, texture and
 * background settings to the floor, sides, backdrops and camera.
 */
using UnityEngine;

[RequireComponent (typeof (levelData))]
public class levelDataSpawner : MonoBehaviour {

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
	/// <summary>
	/// Last spawned start and target object of each colour; a second cell of the same colour
	/// replaces the earlier reference.
	/// </summary>
	public GameObject blueStartObject;
	public GameObject greenStartObject;
	public GameObject orangeStartObject;
	public GameObject purpleStartObject;
	public GameObject redStartObject;
	public GameObject blueTargetObject;
	public GameObject greenTargetObject;
	public GameObject orangeTargetObject;
	public GameObject purpleTargetObject;
	public GameObject redTargetObject;

	/// <summary>
	/// Set by spawnBlocks when a start cell of that colour exists; target cells do not set them.
	/// </summary>
	public bool bluePresent;
	public bool greenPresent;
	public bool orangePresent;
	public bool purplePresent;
	public bool redPresent;

	public GameObject wallBlockPrefab;
	/// <summary>
	/// Indexed by the blockTextureType value, so it needs one texture per member, five in all.
	/// </summary>
	public Texture2D[] wallTextures;

	public Color lightColor;
	public Color darkColor;
	public Color pinkColor;
	public Color greenColor;
	public Color blueColor;
	public Texture2D pinkTexture;
	public Texture2D greenTexture;
	public Texture2D blueTexture;

	public snakeSelector snakeSelectorScript;
	public cubeArray arrayManagerScript;
	public cameraRotator cameraRotatorScript;
	public AudioSource audioSource1;
	public AudioSource audioSource2;
	public AudioSource audioSource3;
	public Camera mainCamera;

	public GameObject floor;
	public GameObject[] sides;
	public GameObject upperBackground;
	public GameObject lowerBackground;

	void spawnBlocks () {
		int width = 5;

		for (int i = 0; i < width; i++) {
			for (int j = 0; j < width; j++) {
				for (int k = 0; k < width; k++) {
					if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.WALL) {
						GameObject tempWall = Instantiate(wallBlockPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;

						tempWall.GetComponent<block>().cubeArrayScript = arrayManagerScript;
						// Colour and texture go onto the shared material, which every renderer
						// using it shows. The later .material access then gives this wall its own
						// copy of that material.
						tempWall.renderer.sharedMaterial.mainTexture = wallTextures[(int)GetComponent<levelData>().blockTexture];

						if (GetComponent<levelData>().blockColor == levelData.colorType.DARK) {
							tempWall.renderer.sharedMaterial.color = darkColor;
						}
						else {
							tempWall.renderer.sharedMaterial.color = lightColor;
						}

						tempWall.renderer.material.mainTexture = wallTextures[(int)GetComponent<levelData>().blockTexture];
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.BLUESTART) {
						bluePresent = true;
						blueStartObject = Instantiate(blueStartPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.GREENSTART) {
						greenPresent = true;
						greenStartObject = Instantiate(greenStartPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.ORANGESTART) {
						orangePresent = true;
						orangeStartObject = Instantiate(orangeStartPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.PURPLESTART) {
						purplePresent = true;
						purpleStartObject = Instantiate(purpleStartPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.REDSTART) {
						redPresent = true;
						redStartObject = Instantiate(redStartPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.BLUETARGET) {
						// Target cells only spawn an object and set no flag, so a target whose
						// colour has no start cell is never connected.
						blueTargetObject = Instantiate(blueTargetPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.GREENTARGET) {
						greenTargetObject = Instantiate(greenTargetPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.ORANGETARGET) {
						orangeTargetObject = Instantiate(orangeTargetPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.PURPLETARGET) {
						purpleTargetObject = Instantiate(purpleTargetPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
					else if (GetComponent<levelData>().blockArray[i,j,k] == levelData.blockType.REDTARGET) {
						redTargetObject = Instantiate(redTargetPrefab, new Vector3(i,j,k), Quaternion.identity) as GameObject;
					}
				}
			}
		}
	}

	void changeFloor () {
		// The floor takes groundColor, each side takes wallColor, and all of them get the block
		// texture. Using .material here gives each renderer its own material instance.
		if (GetComponent<levelData>().groundColor == levelData.colorType.LIGHT) {
			floor.renderer.material.color = lightColor;
		}
		else {
			floor.renderer.material.color = darkColor;
		}

		floor.renderer.material.mainTexture = wallTextures[(int)GetComponent<levelData>().blockTexture];

		foreach (GameObject side in sides) {
			if (GetComponent<levelData>().wallColor == levelData.colorType.LIGHT) {
				side.renderer.material.color = lightColor;
			}
			else {
				side.renderer.material.color = darkColor;
			}

			side.renderer.material.mainTexture = wallTextures[(int)GetComponent<levelData>().blockTexture];
		}
	}

	void changeBackground () {
		// Each background sets both backdrop textures and the camera's clear colour; a value
		// outside the three cases changes nothing.
		if (GetComponent<levelData>().backgroundColor == levelData.backgroundType.BLUE) {
			upperBackground.renderer.material.mainTexture = blueTexture;
			lowerBackground.renderer.material.mainTexture = blueTexture;
			mainCamera.backgroundColor = blueColor;
		}
		else if (GetComponent<levelData>().backgroundColor == levelData.backgroundType.PINK) {
			upperBackground.renderer.material.mainTexture = pinkTexture;
			lowerBackground.renderer.material.mainTexture = pinkTexture;
			mainCamera.backgroundColor = pinkColor;
		}
		else if (GetComponent<levelData>().backgroundColor == levelData.backgroundType.GREEN) {
			upperBackground.renderer.material.mainTexture = greenTexture;
			lowerBackground.renderer.material.mainTexture = greenTexture;
			mainCamera.backgroundColor = greenColor;
		}
	}

	void assignInspectorValues () {
		// Only colours with a spawned start are connected, and each start object must carry a
		// snake component.
		if (bluePresent) {
			blueStartObject.GetComponent<snake>().audioSource1 = audioSource1;
			blueStartObject.GetComponent<snake>().audioSource2 = audioSource2;
			blueStartObject.GetComponent<snake>().audioSource3 = audioSource3;
			blueStartObject.GetComponent<snake>().cam = mainCamera;
			blueStartObject.GetComponent<snake>().cameraRotatorScript = cameraRotatorScript;
			blueStartObject.GetComponent<snake>().cubeArrayScript = arrayManagerScript;
		}
		if (greenPresent) {
			greenStartObject.GetComponent<snake>().audioSource1 = audioSource1;
			greenStartObject.GetComponent<snake>().audioSource2 = audioSource2;
			greenStartObject.GetComponent<snake>().audioSource3 = audioSource3;
			greenStartObject.GetComponent<snake>().cam = mainCamera;
			greenStartObject.GetComponent<snake>().cameraRotatorScript = cameraRotatorScript;
			greenStartObject.GetComponent<snake>().cubeArrayScript = arrayManagerScript;
		}
		if (orangePresent) {
			orangeStartObject.GetComponent<snake>().audioSource1 = audioSource1;
			orangeStartObject.GetComponent<snake>().audioSource2 = audioSource2;
			orangeStartObject.GetComponent<snake>().audioSource3 = audioSource3;
			orangeStartObject.GetComponent<snake>().cam = mainCamera;
			orangeStartObject.GetComponent<snake>().cameraRotatorScript = cameraRotatorScript;
			orangeStartObject.GetComponent<snake>().cubeArrayScript = arrayManagerScript;
		}
		if (purplePresent) {
			purpleStartObject.GetComponent<snake>().audioSource1 = audioSource1;
			purpleStartObject.GetComponent<snake>().audioSource2 = audioSource2;
			purpleStartObject.GetComponent<snake>().audioSource3 = audioSource3;
			purpleStartObject.GetComponent<snake>().cam = mainCamera;
			purpleStartObject.GetComponent<snake>().cameraRotatorScript = cameraRotatorScript;
			purpleStartObject.GetComponent<snake>().cubeArrayScript = arrayManagerScript;
		}
		if (redPresent) {
			redStartObject.GetComponent<snake>().audioSource1 = audioSource1;
			redStartObject.GetComponent<snake>().audioSource2 = audioSource2;
			redStartObject.GetComponent<snake>().audioSource3 = audioSource3;
			redStartObject.GetComponent<snake>().cam = mainCamera;
			redStartObject.GetComponent<snake>().cameraRotatorScript = cameraRotatorScript;
			redStartObject.GetComponent<snake>().cubeArrayScript = arrayManagerScript;
		}
	}

	void assignSnakeSelector () {
		// Slots are filled in the fixed order blue, green, orange, purple, red, skipping absent
		// colours, and each pass fills at most one slot. With numSnakes 2 and only blue and purple
		// present, pass one puts blue in slot 0 and pass two puts purple in slot 1. count limits
		// the loop to six passes. If fewer colours are present than numSnakes, the remaining slots
		// stay null; if more are present, the later colours are left out.
		snakeSelectorScript.snakeList = new snake[GetComponent<levelData>().numSnakes];
		int i = 0;
		int count = 0;

		bool bChecked = false;
		bool gChecked = false;
		bool oChecked = false;
		bool pChecked = false;
		bool rChecked = false;

		while (i < GetComponent<levelData>().numSnakes && count < 6) {
			count++;
			if (bluePresent && !bChecked) {
				snakeSelectorScript.snakeList[i] = blueStartObject.GetComponent<snake>();
				i++;
				bChecked = true;
			}
			else if (greenPresent && !gChecked) {
				snakeSelectorScript.snakeList[i] = greenStartObject.GetComponent<snake>();
				i++;
				gChecked = true;
			}
			else if (orangePresent && !oChecked) {
				snakeSelectorScript.snakeList[i] = orangeStartObject.GetComponent<snake>();
				i++;
				oChecked = true;
			}
			else if (purplePresent && !pChecked) {
				snakeSelectorScript.snakeList[i] = purpleStartObject.GetComponent<snake>();
				i++;
				pChecked = true;
			}
			else if (redPresent && !rChecked) {
				snakeSelectorScript.snakeList[i] = redStartObject.GetComponent<snake>();
				i++;
				rChecked = true;
			}
		}
	}

	void assignArrayManager () {
		// Uses the same order and the same start flags as assignSnakeSelector, so targets[i] has
		// the same colour as snakeList[i]. A colour's target is taken because its start exists, so
		// each start colour needs a target cell in the grid.
		arrayManagerScript.targets = new target[GetComponent<levelData>().numSnakes];

		int i = 0;
		int count = 0;

		bool bChecked = false;
		bool gChecked = false;
		bool oChecked = false;
		bool pChecked = false;
		bool rChecked = false;

		while (i < GetComponent<levelData>().numSnakes && count < 6) {
			count++;
			if (bluePresent && !bChecked) {
				arrayManagerScript.targets[i] = blueTargetObject.GetComponent<target>();
				i++;
				bChecked = true;
			}
			else if (greenPresent && !gChecked) {
				arrayManagerScript.targets[i] = greenTargetObject.GetComponent<target>();
				i++;
				gChecked = true;
			}
			else if (orangePresent && !oChecked) {
				arrayManagerScript.targets[i] = orangeTargetObject.GetComponent<target>();
				i++;
				oChecked = true;
			}
			else if (purplePresent && !pChecked) {
				arrayManagerScript.targets[i] = purpleTargetObject.GetComponent<target>();
				i++;
				pChecked = true;
			}
			else if (redPresent && !rChecked) {
				arrayManagerScript.targets[i] = redTargetObject.GetComponent<target>();
				i++;
				rChecked = true;
			}
		}
	}

	public void spawnLevel () {
		spawnBlocks();
		assignInspectorValues();
		assignSnakeSelector();
		assignArrayManager();
		changeFloor();
		changeBackground();
	}

}
