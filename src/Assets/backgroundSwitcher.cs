/*
 * Cycles the scene backdrop through three looks, pink, green and blue, in that order. Each call to
 * switchBackground advances currentBackgroundType by one, wrapping 2 back to 0. It then applies
 * the matching texture to both background objects and the matching camera clear color.
 * builderCubeData reads currentBackgroundType when it writes the level string.
 */
using UnityEngine;

public class backgroundSwitcher : MonoBehaviour {

	public levelData.backgroundType currentBackgroundType;

	public Texture2D pinkTexture;
	public Texture2D greenTexture;
	public Texture2D blueTexture;

	public Color pinkColor;
	public Color greenColor;
	public Color blueColor;

	public Camera mainCamera;
	public GameObject lowerBackground;
	public GameObject upperBackground;

	public void switchBackground() {
		int switchBackgroundTo = (int)currentBackgroundType;

		switchBackgroundTo ++;

		// Wraps the index: blue (2) advances to 3, which becomes 0, pink.
		if (switchBackgroundTo >= 3) {
			switchBackgroundTo = 0;
		}

		currentBackgroundType = (levelData.backgroundType)switchBackgroundTo;

		if (switchBackgroundTo == 0) {
			lowerBackground.renderer.material.mainTexture = pinkTexture;
			upperBackground.renderer.material.mainTexture = pinkTexture;
			mainCamera.backgroundColor = pinkColor;
		}

		else if (switchBackgroundTo == 1) {
			lowerBackground.renderer.material.mainTexture = greenTexture;
			upperBackground.renderer.material.mainTexture = greenTexture;
			mainCamera.backgroundColor = greenColor;
		} else {
			lowerBackground.renderer.material.mainTexture = blueTexture;
			upperBackground.renderer.material.mainTexture = blueTexture;
			mainCamera.backgroundColor = blueColor;
		}

	}
}
