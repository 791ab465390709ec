/*
 * Advances currentTexture through 0 to 4, wrapping at 5, and applies that texture to each
 * walls-tagged object that has a MeshRenderer. Objects with a builderCube are skipped unless their
 * wallBlock is set.
 */
using UnityEngine;

public class textureSwitcher : MonoBehaviour {
    public Texture2D[] textures;
    public int currentTexture;


    public void switchAllTextures() {
        currentTexture++;
        if (currentTexture >= 5) { currentTexture = 0; }
        GameObject[] wallList = GameObject.FindGameObjectsWithTag("walls");
        foreach (GameObject block in wallList) {
            if (block.GetComponent<MeshRenderer>()) {
                if (block.GetComponent<builderCube>()) {
                    if (block.GetComponent<builderCube>().wallBlock) { block.renderer.material.mainTexture = textures[currentTexture]; }
                }
                else { block.renderer.material.mainTexture = textures[currentTexture]; }
            }
        }
    }
}
