/*
 * Stops the attached particle system from emitting when it wakes.
 */
using UnityEngine;

public class confetti : MonoBehaviour {

	void Awake(){
		particleSystem.enableEmission=false;
	}
}
