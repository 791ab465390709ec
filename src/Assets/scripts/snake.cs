/*
 * Grows and shrinks a chain of grid cubes from a fixed starting cell as the player drags the
 * mouse, and writes colorNumber into each cell it occupies in cubeArrayScript.array. Update turns
 * the drag into a screen direction. getClosestAxis maps that direction and the camera's rotation
 * state to one of six axis keys, and buildBlock or removeBlock then update blockList, the grid and
 * the head marker together. blockList works as a stack whose first blockListIndex slots are
 * filled, and Update relies on Start having put the starting transform in slot 0. Each change
 * plays a sound on one of three rotating audio sources.
 */
using UnityEngine;
using System.Collections;

public class snake : MonoBehaviour {

    public Camera cam;
    private Transform startingCube;
    public Transform cubePrefab;
    /// <summary>
    /// Drag distance needed before acting, as a fraction of screen height.
    /// </summary>
    private float buildRadius = 0.075f;
    public int maxSnakeSize = 20;
    /// <summary>
    /// Time since the last build or remove; Update uses it to slide the head marker from
    /// snakeHeadPos1 to snakeHeadPos2.
    /// </summary>
    private float snakeHeadMovementTimer;
    private Vector3 snakeHeadPos1;
    private Vector3 snakeHeadPos2;
    /// <summary>
    /// Maps the keys "+X", "-X", "+Y", "-Y", "+Z" and "-Z" to unit grid steps; built in Start.
    /// </summary>
    private Hashtable axes;

    public Transform snakeHeadObject;

    public cameraRotator cameraRotatorScript;
    public AudioSource audioSource1;
    public AudioSource audioSource2;
    public AudioSource audioSource3;
    public AudioClip bloopAudioClip;
    public AudioClip shuffAudioClip;

    public bool snakeActive;

    public cubeArray cubeArrayScript;
    public Vector3 endPointPosition;
    public int colorNumber;
    public bool lastClicked;

    /// <summary>
    /// Number of filled slots in blockList, so the end cube is always at blockListIndex - 1.
    /// </summary>
    public int blockListIndex;
    private Transform[] blockList;

    private Vector2 mousePosition;

    /// <summary>
    /// Counter for playSound's round-robin over the three audio sources.
    /// </summary>
    private int audioSourceNum;
    public Material snakeMaterial;

    /// <summary>
    /// True only when pos is inside the grid's width, height and length and its cell holds 0; the
    /// bounds checks run first so the array index stays in range.
    /// </summary>
    private bool isPosValid(Vector3 pos) {
        if (pos.x < 0 || pos.x >= cubeArrayScript.width) { return false; }
        if (pos.z < 0 || pos.z >= cubeArrayScript.length) { return false; }
        if (pos.y < 0 || pos.y >= cubeArrayScript.height) { return false; }
        if (cubeArrayScript.array[(int)pos.x, (int)pos.y, (int)pos.z] == 0) {return true;}
        return false;
    }

    private void buildBlock(string axis) {
        // blockList has exactly maxSnakeSize slots, so growth stops there; nothing changes once
        // the level is won.
        if (blockListIndex >= maxSnakeSize) { return; }
        if (cubeArrayScript.won) { return; }

        // The new cube goes one unit from the current end along the chosen axis vector; this needs
        // blockListIndex of at least 1, which Start provides.
        Vector3 oldPos = blockList[blockListIndex - 1].position;
        Vector3 pos = blockList[blockListIndex - 1].position + (Vector3)axes[axis];
        if (!isPosValid(pos)) { return; }
        Transform tempNewCube = Instantiate(cubePrefab, pos, Quaternion.identity) as Transform;
        tempNewCube.GetComponent<cube>().startPos = oldPos;
        tempNewCube.GetComponent<cube>().targetPos = pos;
        tempNewCube.GetComponent<cube>().index = blockListIndex;
        tempNewCube.GetChild(0).renderer.material = snakeMaterial;
        // The new end cube hides its child mesh while the block before it shows its own, so only
        // the current end's child stays hidden.
        tempNewCube.GetChild(0).renderer.enabled = false;
        if (blockList[blockListIndex - 1] && blockList[blockListIndex - 1].childCount > 0) { blockList[blockListIndex - 1].GetChild(0).renderer.enabled = true; }
        blockList[blockListIndex] = tempNewCube;
        blockListIndex++;
        // Claims the cell so isPosValid rejects it until removeBlock writes 0 back.
        cubeArrayScript.array[(int)pos.x, (int)pos.y, (int)pos.z] = colorNumber;

        playSound(bloopAudioClip);

        // Restarts the head's slide from the old end to the new end.
        snakeHeadMovementTimer = 0;
        snakeHeadPos1 = blockList[blockListIndex - 2].position;
        snakeHeadPos2 = blockList[blockListIndex - 1].position;

        // Picks a fixed rotation for each axis key, and the head marker copies it; the final else
        // covers "-Z".
        if (axis == "+X") { tempNewCube.rotation = Quaternion.Euler(270, 90, 0); }
        else if (axis == "-X") { tempNewCube.rotation = Quaternion.Euler(270, 270, 0); }
        else if (axis == "+Y") { tempNewCube.rotation = Quaternion.Euler(0, 270, 180); }
        else if (axis == "-Y") { tempNewCube.rotation = Quaternion.Euler(0, 90, 0); }
        else if (axis == "+Z") { tempNewCube.rotation = Quaternion.Euler(270, 0, 0); }
        else { tempNewCube.rotation = Quaternion.Euler(270, 180, 0); }

        snakeHeadObject.rotation = tempNewCube.rotation;
    }

    public void removeBlock() {
        // The starting cube is never removed, so the snake keeps at least one block.
        if (blockListIndex <= 1) { return; }
        if (cubeArrayScript.won) { return; }

        snakeHeadMovementTimer = 0;
        // The head slides backwards from the removed end to the block that becomes the new end,
        // and takes that block's rotation.
        snakeHeadPos1 = blockList[blockListIndex - 1].position;
        snakeHeadPos2 = blockList[blockListIndex - 2].position;
        snakeHeadObject.rotation = blockList[blockListIndex - 2].rotation;

        // Writes 0 to the end cube's cell so it can be built into again, then hands the cube to
        // its removeCube and clears its slot.
        cubeArrayScript.array[(int)blockList[blockListIndex - 1].position.x, (int)blockList[blockListIndex - 1].position.y, (int)blockList[blockListIndex - 1].position.z] = 0;
        blockList[blockListIndex - 1].GetComponent<cube>().removeCube();
        blockList[blockListIndex - 1] = null;
        blockListIndex--;
        playSound(shuffAudioClip);
        // After 0.1 s, hides the child mesh of whichever block is then the end, matching how
        // buildBlock leaves the end cube's child hidden.
        StartCoroutine(delayedRenderSwitch(false, 0.1f));
    }

    private IEnumerator delayedRenderSwitch(bool state, float waitTime) {
        yield return new WaitForSeconds(waitTime);
        if (blockList[blockListIndex - 1] && blockList[blockListIndex - 1].childCount > 0) { blockList[blockListIndex - 1].GetChild(0).renderer.enabled = state; }
    }

    /// <summary>
    /// Returns the axis key for the screen direction from pos1 toward pos2. Adding 180 to the Atan2
    /// angle of pos1 - pos2 puts that direction in 0 to 360 degrees. The range is split into six
    /// 60-degree sectors: 60 to 120 gives +Y, 240 to 300 gives -Y, and the four side sectors map to
    /// horizontal axes. Example: mouse straight above pos1 gives Atan2(-d, 0) = -90, plus 180 = 90,
    /// so "+Y".
    /// </summary>
    private string getClosestAxis(Vector2 pos1, Vector2 pos2) {
        float theta = Mathf.Atan2((pos1.y - pos2.y), (pos1.x - pos2.x)) * (180 / Mathf.PI) + 180;
        string axis = string.Empty;

        // With lookingUp set, the tables for the two right-hand sectors (under 60 and from 300)
        // are swapped with each other, as are the two left-hand ones (120 to 180 and 180 to 240),
        // compared with the else branch.
        if (cameraRotatorScript.lookingUp) {
            if (theta < 60) {
                if (cameraRotatorScript.currentRot == 0) { axis = "-Z"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "-X"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "+Z"; }
                else { axis = "+X"; }
            }
            else if (theta < 120) { axis = "+Y"; }
            else if (theta < 180) {
                if (cameraRotatorScript.currentRot == 0) { axis = "-X"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "+Z"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "+X"; }
                else { axis = "-Z"; }
            }
            else if (theta < 240) {
                if (cameraRotatorScript.currentRot == 0) { axis = "+Z"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "+X"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "-Z"; }
                else { axis = "-X"; }
            }
            else if (theta < 300) { axis = "-Y"; }
            else {
                if (cameraRotatorScript.currentRot == 0) { axis = "+X"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "-Z"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "-X"; }
                else { axis = "+Z"; }
            }
        }
        else {
            if (theta < 60) {
                // In every side sector, each step of currentRot advances the result one place in
                // the cycle +X, -Z, -X, +Z; for example, this sector gives +X at rotation 0 and -Z
                // at rotation 1.
                if (cameraRotatorScript.currentRot == 0) { axis = "+X"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "-Z"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "-X"; }
                else { axis = "+Z"; }
            }
            else if (theta < 120) { axis = "+Y"; }
            else if (theta < 180) {
                if (cameraRotatorScript.currentRot == 0) { axis = "+Z"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "+X"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "-Z"; }
                else { axis = "-X"; }
            }
            else if (theta < 240) {
                if (cameraRotatorScript.currentRot == 0) { axis = "-X"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "+Z"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "+X"; }
                else { axis = "-Z"; }
            }
            else if (theta < 300) { axis = "-Y"; }
            else {
                if (cameraRotatorScript.currentRot == 0) { axis = "-Z"; }
                else if (cameraRotatorScript.currentRot == 1) { axis = "-X"; }
                else if (cameraRotatorScript.currentRot == 2) { axis = "+Z"; }
                else { axis = "+X"; }
            }
        }
        return axis;
    }

    /// <summary>
    /// Cycling through three sources lets a new sound play without cutting off the previous two.
    /// The counter increments before use, so the first call plays on audioSource2. Pitch is
    /// randomized between 0.8 and 1.2.
    /// </summary>
    private void playSound(AudioClip soundClip) {
        audioSourceNum++;
        if (audioSourceNum >= 3) { audioSourceNum = 0; }
        AudioSource source;
        if (audioSourceNum == 0) { source = audioSource1; }
        else if (audioSourceNum == 1) { source = audioSource2; }
        else { source = audioSource3; }
        source.clip = soundClip;
        source.pitch = Random.Range(0.8f, 1.2f);
        source.Play();
    }


    void Awake() {
        // Snaps the starting cube to whole coordinates so the (int) casts that index the grid hit
        // the intended cell; for example, 2.9999 would otherwise truncate to 2.
        transform.position = new Vector3(Mathf.Round(transform.position.x), Mathf.Round(transform.position.y), Mathf.Round(transform.position.z));
    }

	// Use this for initialization
	void Start () {
        startingCube = this.transform;

        axes = new Hashtable();
        axes.Add("+X", new Vector3(1, 0, 0));
        axes.Add("+Y", new Vector3(0, 1, 0));
        axes.Add("+Z", new Vector3(0, 0, 1));
        axes.Add("-X", new Vector3(-1, 0, 0));
        axes.Add("-Y", new Vector3(0, -1, 0));
        axes.Add("-Z", new Vector3(0, 0, -1));

        // Slot 0 holds this snake's own transform, so blockListIndex starts at 1.
        blockList = new Transform[maxSnakeSize];
        blockList[0] = startingCube;
        blockListIndex++;

        // Marks the starting cell as occupied before any building.
        cubeArrayScript.array[(int)transform.position.x, (int)transform.position.y, (int)transform.position.z] = colorNumber;

        snakeHeadPos1 = transform.position;
        snakeHeadPos2 = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Published every frame so snakeSelector can pick snakes by the screen position of their
        // end.
        endPointPosition = blockList[blockListIndex - 1].position;
        // Only the last-clicked snake shows its head child and passes its snakeActive state on to
        // the camera controller's dragging flag.
        if (lastClicked) {
            if(snakeHeadObject.childCount > 0){ snakeHeadObject.GetChild(0).renderer.enabled = true; }
            cameraRotatorScript.snakeControllerScript.dragging = snakeActive;
        }
        else {
            if (snakeHeadObject.childCount > 0) { snakeHeadObject.GetChild(0).renderer.enabled = false; }
        }
        
        snakeHeadMovementTimer += Time.deltaTime;

        if(blockListIndex < 1) {
            snakeHeadObject.position = blockList[blockListIndex - 1].GetChild(0).position;
            snakeHeadObject.localScale = blockList[blockListIndex - 1].GetChild(0).localScale / 2;
        }
        else {
            // Lerp clamps its factor at 1, so with timer * 14 the head finishes sliding after
            // about 0.07 s and then rests on snakeHeadPos2.
            snakeHeadObject.position = Vector3.Lerp(snakeHeadPos1, snakeHeadPos2, snakeHeadMovementTimer * 14);
            snakeHeadObject.localScale = blockList[blockListIndex - 1].localScale / 2;
        }

        if (Input.GetMouseButton(0) && !Input.GetMouseButton(1) && snakeActive) {
            mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Vector2 masterPos = cam.WorldToScreenPoint(blockList[blockListIndex - 1].position);
            // Acts only once the cursor is farther from the end's screen point than buildRadius
            // times the screen height, e.g. 0.075 * 1080 = 81 pixels.
            if(Vector2.Distance(mousePosition, masterPos) > buildRadius * Screen.height) {
                if (blockListIndex > 1) {
                    // axis1 is the drag direction and axis2 points from the end back to the
                    // previous block, so dragging back over the previous block removes the end
                    // instead of building.
                    string axis1 = getClosestAxis(masterPos, mousePosition);
                    string axis2 = getClosestAxis(cam.WorldToScreenPoint(blockList[blockListIndex - 1].position), cam.WorldToScreenPoint(blockList[blockListIndex - 2].position));
                    if (axis2 == axis1) { removeBlock(); }
                    else { buildBlock(getClosestAxis(masterPos, mousePosition)); }
                }
                else { buildBlock(getClosestAxis(masterPos, mousePosition)); }
            }
        }
        else if (Input.GetKeyDown(KeyCode.Backspace) && lastClicked) {
            // Backspace is checked only when the drag condition above fails, and it removes one
            // block from the last-clicked snake.
            removeBlock();
        }
	}
}
