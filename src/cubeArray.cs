/*
 * Each Update sets won only when every target's grid cell, indexed by its truncated position,
 * holds that target's colour number, and hides targets whose cell is non-zero.
 */
using UnityEngine;

public class cubeArray : MonoBehaviour {

	public int width = 5;
	public int length = 5;
	public int height = 5;

	public int[,,] array;

	public bool won;

	public target[] targets;

	void Awake(){
		array = new int[width,height,length];

	}

	void Update(){

		won=true;

		for (int i=0;i<targets.Length;i++) {
			int storedNumber = array[(int)targets[i].transform.position.x,(int)targets[i].transform.position.y,(int)targets[i].transform.position.z];
			if (storedNumber!=targets[i].GetComponent<target>().colorNumber) {
				won=false;
			}
			if (storedNumber!=0) {
				targets[i].renderer.enabled=false;
			} else {
				targets[i].renderer.enabled=true;
			}
		}
	}

}
