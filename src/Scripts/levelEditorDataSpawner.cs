/*
 * Fills the editor with one builder-cube prefab per cell of a 5×5×5 grid, at integer coordinates 0
 * to 4 on each axis.
 */
using UnityEngine;

public class levelEditorDataSpawner : MonoBehaviour {

	public builderCubeData levelDataScript;

	public GameObject builderCubePrefab;

	public void spawnLevel () {
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				for (int k = 0; k < 5; k++) {
					Instantiate(builderCubePrefab, new Vector3(i,j,k), Quaternion.identity);
				}
			}
		}
	}

}
