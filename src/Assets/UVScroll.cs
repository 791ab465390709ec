/*
 * Scrolls the main texture offset by scrollSpeed units per second, independent of frame rate.
 */
using UnityEngine;

public class UVScroll : MonoBehaviour {

	public Vector2 scrollSpeed;

	void Update() {
		Vector2 offset = renderer.material.GetTextureOffset ("_MainTex");
		renderer.material.SetTextureOffset ("_MainTex", offset + scrollSpeed * Time.deltaTime);
	}
}
