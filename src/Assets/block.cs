/*
 * Snaps its object to whole-number coordinates in Awake, then in Start writes -1 into the matching
 * cubeArray cell and destroys itself; Awake runs first, so the indices are whole.
 */
using UnityEngine;

public class block : MonoBehaviour {
	
	public cubeArray cubeArrayScript;
	
	public void makeVisible() {
		renderer.material.SetFloat ("_Cutoff", 0f);
	}
	
	public void makeInvisible() {
		renderer.material.SetFloat ("_Cutoff", 0.85f);
	}

	void Awake () {
		transform.position = new Vector3(Mathf.Round(transform.position.x), Mathf.Round(transform.position.y), Mathf.Round(transform.position.z));
	}
	
	void Start () {
		cubeArrayScript.array[(int)transform.position.x, (int)transform.position.y, (int)transform.position.z] = -1;
		Destroy (this.gameObject);
	}
}
