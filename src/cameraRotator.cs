/*
 * Turns a camera rig: the object itself yaws around world up and its first child pitches. Each
 * Update first applies short keyboard or controller turns and then mouse drags. When neither is
 * active, the rig either spins after a win or eases back to the nearest quarter turn and one of
 * two pitch angles. It also fades the listed ground planes while the pitch object is in an upward
 * range, unless the level is floating.
 */
using UnityEngine;

public class cameraRotator : MonoBehaviour {

	float sensitivity = 5;
	float snapSpeed = 12;

	float previousYRotation;
	public int currentRot;
	public bool lookingUp;
	/// <summary>
	/// Cleared on any frame a vertical turn runs and set again on the next, so a new vertical turn
	/// can only start after a frame with none running.
	/// </summary>
	bool verticalLifted=true;
	public snakeController snakeControllerScript;
	public bool editorMode;

	/// <summary>
	/// Set on the first frame of a drag; mouse rotation begins only on the second frame.
	/// </summary>
	bool skipFrame;

	Vector3 targetRotation;

	bool autoTurningLeft;
	bool autoTurningRight;
	bool autoTurningUp;
	bool autoTurningDown;

	/// <summary>
	/// One countdown shared by all four turn directions, so no turn can start while any other is
	/// still counting down.
	/// </summary>
	float autoTurnTimer;

	public GameObject cameraObject;
	public GameObject xRotatorObject;

	float rotSpeedKeys;

	public GameObject[] groundPlanes;

	public levelData levelDataScript;

	public editorManager editorManagerScript;

	Quaternion snapToNearestYAxis(Quaternion inputRotation){

		Vector3 newRotation = new Vector3();

		// Picks the 90-degree sector holding the yaw; for example, a yaw of 100 is below 135,
		// giving currentRot 1 and a target of 90.
		if (inputRotation.eulerAngles.y<45 || inputRotation.eulerAngles.y>315) {
			currentRot=0;
			newRotation=Vector3.zero;
		} else if (inputRotation.eulerAngles.y<135) {
			currentRot=1;
			newRotation.y=90;
		} else if (inputRotation.eulerAngles.y<225) {
			currentRot=2;
			newRotation.y=180;
		} else {
			currentRot=3;
			newRotation.y=270;
		}

		return Quaternion.Euler(newRotation);

	}

	Quaternion snapToNearestXAxis(Quaternion inputRotation){

		// Pitches between 180 and 330 count as looking up and snap to 300, and all others snap to
		// level. The result also carries a yaw of 45, which becomes the child's local yaw.
		Vector3 newRotation = new Vector3(0,45,0);
		if (inputRotation.eulerAngles.x<330 && inputRotation.eulerAngles.x>180) {
			lookingUp=true;
			newRotation.x=300;
		} else {
			lookingUp=false;
			newRotation.x=0;
		}
		return Quaternion.Euler(newRotation);

	}

	void Update(){

		bool usingKeyboard=false;

		// A press to the right starts autoTurningLeft; it is refused while the shared timer runs
		// or the opposite turn is active.
		if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D) || Input.GetAxis("Controller Right X")>0.5f) {
			if (autoTurnTimer<=0 && !autoTurningRight) {
				autoTurningLeft=true;
				// At 400 degrees per second for 0.15 seconds the rig turns about 60 degrees, and
				// snapping finishes the move: from 0 to about 300, which snaps to 270.
				autoTurnTimer=0.15f;
			}
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A) || Input.GetAxis("Controller Right X")<-0.5f) {
			if (autoTurnTimer<=0 && !autoTurningLeft) {
				autoTurningRight=true;
				autoTurnTimer=0.15f;
			}
		}
		if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)  || Input.GetAxis("Controller Right Y")<-0.5f) {
			if (autoTurnTimer<=0 && !autoTurningDown && verticalLifted) {
				autoTurningUp=true;
				// A vertical turn lasts 0.1 seconds, about 40 degrees at the same speed.
				autoTurnTimer=0.1f;
			}
		}
		if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetAxis("Controller Right Y")>0.5f) {
			if (autoTurnTimer<=0 && !autoTurningUp && verticalLifted) {
				autoTurningDown=true;
				autoTurnTimer=0.1f;
			}
		}

		if (autoTurningLeft) {
			transform.Rotate(0,Time.deltaTime*-400,0,Space.World);
			usingKeyboard=true;
			autoTurnTimer-=Time.deltaTime;
			if (autoTurnTimer<0) {
				autoTurningLeft=false;
			}
		}

		if (autoTurningRight) {
			transform.Rotate(0,Time.deltaTime*400,0,Space.World);
			usingKeyboard=true;
			autoTurnTimer-=Time.deltaTime;
			if (autoTurnTimer<0) {
				autoTurningRight=false;
			}
		}

		verticalLifted=true;

		if (autoTurningUp) {
			verticalLifted=false;
			// Turning up only applies while looking up; otherwise it is dropped and the timer
			// cleared so other turns aren't blocked.
			if (!lookingUp) {
				autoTurningUp=false;
				autoTurnTimer=0;
			} else {
				transform.GetChild(0).Rotate(Time.deltaTime*400,0,0,Space.Self);
				usingKeyboard=true;
				autoTurnTimer-=Time.deltaTime;
				if (autoTurnTimer<0) {
					autoTurningUp=false;
				}
			}
		}

		if (autoTurningDown) {
			verticalLifted=false;
			if (lookingUp) {
				autoTurningDown=false;
				autoTurnTimer=0;
			} else {
				transform.GetChild(0).Rotate(Time.deltaTime*-400,0,0,Space.Self);
				usingKeyboard=true;
				autoTurnTimer-=Time.deltaTime;
				if (autoTurnTimer<0) {
					autoTurningDown=false;
				}
			}
		}

		bool allowDrag = true;

		if (!editorMode) {
			if (snakeControllerScript.dragging) {
				allowDrag=false;
			}
		} else {
			if (editorManagerScript.pauseDrag) {
				allowDrag=false;
			}
		}

		// Either mouse button drags, unless the snake controller or the editor has paused
		// dragging.
		if ((Input.GetMouseButton(0) || Input.GetMouseButton(1)) && allowDrag) {

			if (!skipFrame) {
				skipFrame=true;
			} else {
				transform.Rotate(0,Input.GetAxis("Mouse X")*sensitivity,0,Space.World);
				transform.GetChild(0).Rotate(-Input.GetAxis("Mouse Y")*sensitivity,0,0,Space.Self);
				clampXRotation();
			}

		} else {  

			if (!usingKeyboard) {

				skipFrame=false;

				// In editor mode an idle rig keeps whatever angle it was left at.
				if (!editorMode) {
					if (levelDataScript.won) {
						transform.Rotate(0,Time.deltaTime*40,0,Space.World);
					} else {
						slerpRotations();
					}
				}

			}

		}

		// These bounds are 200 and 330, not the 180 used when snapping the pitch.
		if (xRotatorObject.transform.eulerAngles.x<330 && xRotatorObject.transform.eulerAngles.x>200) {
			if (!levelDataScript.floating) {
				for (int i=0;i<groundPlanes.Length;i++){
					Color newColor = groundPlanes[i].renderer.material.color;
					newColor.a=0.5f;
					groundPlanes[i].renderer.material.color=newColor;
					groundPlanes[i].renderer.material.shader=Shader.Find("Transparent/Diffuse");
				}
			}
		} else {
			if (!levelDataScript.floating) {
			for (int i=0;i<groundPlanes.Length;i++){
				Color newColor = groundPlanes[i].renderer.material.color;
				newColor.a=1f;
				groundPlanes[i].renderer.material.color=newColor;
				groundPlanes[i].renderer.material.shader=Shader.Find("Diffuse");
				}
			}
		}

	}

	void slerpRotations(){

		transform.rotation = Quaternion.Slerp(transform.rotation,snapToNearestYAxis(transform.rotation),Time.deltaTime*snapSpeed);
		transform.GetChild(0).localRotation = Quaternion.Slerp(transform.GetChild(0).localRotation,snapToNearestXAxis(transform.GetChild(0).rotation),Time.deltaTime*snapSpeed);

	}

	void clampXRotation(){

		// Limits the child's world pitch to 0..60 or 300..360, so 250 becomes 300 and 80 becomes
		// 60.
		Vector3 newRot = transform.GetChild(0).eulerAngles;

		int bottom = 300;
		int top = 60;

		if (newRot.x>180) {
			if (newRot.x<bottom) {
				newRot.x=bottom;
			}
		} else {
			if (newRot.x>top) {
				newRot.x=top;
			}
		}

		transform.GetChild(0).eulerAngles=newRot;

	}
	
	void Awake(){
		cameraObject.camera.transparencySortMode=TransparencySortMode.Orthographic;
	}

}
