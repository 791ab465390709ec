using UnityEngine;

/// <summary>
/// This script is attacthed to a blank GameObject named EditorManager
/// It is the main operating script for the level editor scene.
/// 
/// It keeps track of all the level data, and can control the gui, camera, and style of the level.
/// 
/// Most of the other editor scripts get their information
/// from this script.
/// 
/// </summary>
public class editorManager : MonoBehaviour
{
    public levelData levelDataScript;
    public editorGUI editorGUIScript;
    public editorStyleController editorStyleScript;
    
    /// <summary>
    /// Matches blockArray cell for cell at [x,y,z], each index 0–4, and holds the cube spawned for
    /// that cell.
    /// </summary>
    public GameObject[,,] editorCubeArray;
    public GameObject editorCubeWallPrefab;
    public GameObject[] editorCubeStartPrefabs;
    public GameObject[] editorCubeTargetPrefabs;

    public levelData.blockType selectedBlockType = levelData.blockType.WALL;

    /// <summary>
    /// Set when a click edits the level; cleared on mouse release.
    /// </summary>
    public bool pauseDrag;
    public bool guiBeingPressed;


    //Returns a string that represenbts the blockType
    //to be inseted into the level string
    private string blockTypeToString( levelData.blockType blockType )
    {
        //Nothing
        if( blockType == levelData.blockType.NOTHING )
            return "A";
        //Wall
        else if ( blockType == levelData.blockType.WALL )
            return "B";
        //Starts
        else if ( blockType == levelData.blockType.BLUESTART )
            return "C";
        else if ( blockType == levelData.blockType.GREENSTART )
            return "D";
        else if ( blockType == levelData.blockType.ORANGESTART )
            return "E";
        else if ( blockType == levelData.blockType.PURPLESTART )
            return "F";
        else if ( blockType == levelData.blockType.REDSTART )
            return "G";
        //Targets
        else if ( blockType == levelData.blockType.BLUETARGET )
            return "H";
        else if ( blockType == levelData.blockType.GREENTARGET )
            return "I";
        else if ( blockType == levelData.blockType.ORANGETARGET )
            return "J";
        else if ( blockType == levelData.blockType.PURPLETARGET )
            return "K";
        else if ( blockType == levelData.blockType.REDTARGET )
            return "L";
        else
            return "A";
    }


    /// <summary>
    /// Reverse of blockTypeToString, using the same A–L codes as the level loader. Any other
    /// string, including a lowercase letter, reads as NOTHING.
    /// </summary>
    private levelData.blockType stringToBlockType( string blockString )
    {
        //Blank space
        if( blockString == "A" )
            return levelData.blockType.NOTHING;
        //Wall
        else if ( blockString == "B" )
            return levelData.blockType.WALL;
        //Starts
        else if ( blockString == "C" )
            return levelData.blockType.BLUESTART;
        else if ( blockString == "D" )
            return levelData.blockType.GREENSTART;
        else if ( blockString == "E" )
            return levelData.blockType.ORANGESTART;
        else if ( blockString == "F" )
            return levelData.blockType.PURPLESTART;
        else if ( blockString == "G" )
            return levelData.blockType.REDSTART;
        //Targets
        else if ( blockString == "H" )
            return levelData.blockType.BLUETARGET;
        else if ( blockString == "I" )
            return levelData.blockType.GREENTARGET;
        else if ( blockString == "J" )
            return levelData.blockType.ORANGETARGET;
        else if ( blockString == "K" )
            return levelData.blockType.PURPLETARGET;
        else if ( blockString == "L" )
            return levelData.blockType.REDTARGET;
        else
            return levelData.blockType.NOTHING;
    }


    //Deleted all blocks of the given type.
    //Used to remove any starts/targets of that type.
    public void clearAllBlockType( levelData.blockType blockType )
    {
        // Each match is removed through addCube, so the array, the cube and the string stay in
        // step.
        for( int x = 0; x < 5; x++ )
        {
            for( int y = 0; y < 5; y++ )
            {
                for( int z = 0; z < 5; z++ )
                {
                    if( levelDataScript.blockArray[x,y,z] == blockType )
                    {
                        // The remove branch only reads oldPosition, so the same cell is passed
                        // twice.
                        addCube( levelData.blockType.NOTHING, new Vector3(x,y,z), new Vector3(x,y,z) );
                    }
                }
            }
        }
    }

    //Add or remove a cube from the level, based on whether blockType is WALL or NOTHING
    //also destroys or creates block based on movement.
    public void addCube( levelData.blockType blockType, Vector3 newPosition, Vector3 oldPosition )
    {
        
        
        //@remove block
        if(blockType == levelData.blockType.NOTHING)
        {
            //set block array and remove cube from editorArray
            levelDataScript.blockArray[ (int)oldPosition.x, (int)oldPosition.y, (int)oldPosition.z ] = levelData.blockType.NOTHING;
            Destroy( editorCubeArray[ (int)oldPosition.x, (int)oldPosition.y, (int)oldPosition.z ] );

            //change string level data
            int index = 	(int)oldPosition.z + 
                            ((int)oldPosition.y)*5 +
                            ((int)oldPosition.x)*25;

            // The level string index is z + 5y + 25x, so cell (2,4,0) is char 70. One character is
            // replaced, and the length never changes.
            string newString = levelDataScript.levelString.Substring(0,index);
            newString += blockTypeToString( blockType );
            newString += levelDataScript.levelString.Substring(index + 1);

            levelDataScript.levelString = newString;

            return;
        }
        // Each colour may have only one start and one target. Placing one first removes any
        // existing one of that colour, cube included.
        if(blockType == levelData.blockType.BLUESTART)
            clearAllBlockType(levelData.blockType.BLUESTART);
        else if(blockType == levelData.blockType.GREENSTART)
            clearAllBlockType(levelData.blockType.GREENSTART);
        else if(blockType == levelData.blockType.ORANGESTART)
            clearAllBlockType(levelData.blockType.ORANGESTART);
        else if(blockType == levelData.blockType.PURPLESTART)
            clearAllBlockType(levelData.blockType.PURPLESTART);
        else if(blockType == levelData.blockType.REDSTART)
            clearAllBlockType(levelData.blockType.REDSTART);

        else if(blockType == levelData.blockType.BLUETARGET)
            clearAllBlockType(levelData.blockType.BLUETARGET);
        else if(blockType == levelData.blockType.GREENTARGET)
            clearAllBlockType(levelData.blockType.GREENTARGET);
        else if(blockType == levelData.blockType.ORANGETARGET)
            clearAllBlockType(levelData.blockType.ORANGETARGET);
        else if(blockType == levelData.blockType.PURPLETARGET)
            clearAllBlockType(levelData.blockType.PURPLETARGET);
        else if(blockType == levelData.blockType.REDTARGET)
            clearAllBlockType(levelData.blockType.REDTARGET);

        // Updates the array, then the string, then the cube.
        levelDataScript.blockArray[ (int)newPosition.x, (int)newPosition.y, (int)newPosition.z ] = blockType;

        int newIndex = 	(int)newPosition.z + 
                        ((int)newPosition.y)*5 +
                        ((int)newPosition.x)*25;

        // Same single-character replacement as the remove branch.
        string newNewString = levelDataScript.levelString.Substring(0,newIndex);
        newNewString += blockTypeToString( blockType );
        newNewString += levelDataScript.levelString.Substring(newIndex + 1);

        levelDataScript.levelString = newNewString;

        // Prefab arrays are indexed blue, green, orange, purple, red (0–4), so each needs five
        // entries. Unlisted types get a wall cube.
        GameObject newCube;

        //@add block
        if( blockType == levelData.blockType.WALL )
            newCube = Instantiate( editorCubeWallPrefab, newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.BLUESTART )
            newCube = Instantiate( editorCubeStartPrefabs[0], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.GREENSTART )
            newCube = Instantiate( editorCubeStartPrefabs[1], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.ORANGESTART )
            newCube = Instantiate( editorCubeStartPrefabs[2], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.PURPLESTART )
            newCube = Instantiate( editorCubeStartPrefabs[3], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.REDSTART )
            newCube = Instantiate( editorCubeStartPrefabs[4], newPosition, Quaternion.identity) as GameObject;

        else if( blockType == levelData.blockType.BLUETARGET )
            newCube = Instantiate( editorCubeTargetPrefabs[0], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.GREENTARGET )
            newCube = Instantiate( editorCubeTargetPrefabs[1], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.ORANGETARGET )
            newCube = Instantiate( editorCubeTargetPrefabs[2], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.PURPLETARGET )
            newCube = Instantiate( editorCubeTargetPrefabs[3], newPosition, Quaternion.identity) as GameObject;
        else if( blockType == levelData.blockType.REDTARGET )
            newCube = Instantiate( editorCubeTargetPrefabs[4], newPosition, Quaternion.identity) as GameObject;
        else
            newCube = Instantiate( editorCubeWallPrefab, newPosition, Quaternion.identity) as GameObject;

        // Stored so that a later removal at this cell can destroy it.
        editorCubeArray[ (int)newPosition.x, (int)newPosition.y, (int)newPosition.z ] = newCube;

        //Reinitialize style, because blockMaterials might not be initialized when the first block is added,
        //So its just done here, after every block add, to make sure that its right.
        editorStyleScript.refreshStyle();

    }

    //Returns true if there is at least one blockType in the blockArray, false otherwise.
    public bool hasBlockType( levelData.blockType type )
    {
        for( int x = 0; x < 5; x++ )
        {
            for( int y = 0; y < 5; y++ )
            {
                for( int z = 0; z < 5; z++ )
                {
                    if( levelDataScript.blockArray[x,y,z] == type)
                        return true;
                }
            }
        }
        return false;
    }

    //Adds the value val to the 'snakeNum' snake's size, which is the number of blocks the snake is
    //allowed to use.
    //Values can wrap around, from 0 to 99, and 99 to 0.
    //Sizes can be 'none', which is denoted by -1.
    //Any changes in size are translated into the level string.
    public void addToSnakeSize( int snakeNum, int val )
    {
        // -1 means no size is set; it counts as 0 before val is added.
        if( levelDataScript.numBlocks[snakeNum] == -1 )
            levelDataScript.numBlocks[snakeNum] = 0;

        // Wraps so that above 99 becomes 0 and below 0 becomes 99, then 0 is stored as -1. For
        // example, 99 + 1 gives -1, and -1 minus 1 gives 99.
        int newVal = levelDataScript.numBlocks[snakeNum] + val;

        if( newVal > 99 )
            newVal = 0;
        if( newVal < 0 )
            newVal = 99;

        if( newVal == 0 )
            newVal = -1;

        levelDataScript.numBlocks[snakeNum] = newVal;

        // Each size takes two chars from 135: snake 0 at 135–136 through snake 4 at 143–144.
        // Values 0–9 get a leading zero, and -1 is already two chars, so the string length holds.
        int index = 	135 +
                        snakeNum * 2;

        string newLevelString = levelDataScript.levelString.Substring(0,index);
        if( newVal < 10 && newVal >= 0 )
            newLevelString += "0";
        string valString = newVal.ToString();
        newLevelString += valString;
        newLevelString += levelDataScript.levelString.Substring(index + 2);

        levelDataScript.levelString = newLevelString;
    }

    //Initializes the snake sizes based on the string in the levelDataScript.
    //They were being set to -1 no matter what, so this fixes that.
    public void initializeSnakeSizes()
    {
        for( int x = 0; x < 5; x++ )
        {
            // Negative sizes become 0 and are written as "00". This needs numBlocks to have at
            // least five entries.
            int val = levelDataScript.numBlocks[x];
            if(val < 0)
            {
                val = 0;
            }
            levelDataScript.numBlocks[x] = val;

            int index = 	135 +
                            x * 2;

            string newLevelString = levelDataScript.levelString.Substring(0,index);
            if(val < 10 && val >= 0)
                newLevelString += "0";
            string valString = val.ToString();
            newLevelString += valString;
            newLevelString += levelDataScript.levelString.Substring(index + 2);

            levelDataScript.levelString = newLevelString;
        }

    }

    public void assignSnakeSizes()
    {
        // Only the 125 cell chars are scanned. A snake keeps its size only if its start code (C–G)
        // appears; every other snake is written as -1.
        bool[] snakeBool = new bool[5];
        for(int i = 0; i < 125; i++)
        {
            string blockCode = levelDataScript.levelString.Substring(i, 1);
            if(blockCode == "C")
                snakeBool[0] = true;
            else if(blockCode == "D")
                snakeBool[1] = true;
            else if(blockCode == "E")
                snakeBool[2] = true;
            else if(blockCode == "F")
                snakeBool[3] = true;
            else if(blockCode == "G")
                snakeBool[4] = true;
        }

        for(int i = 0; i < 5; i++)
        {
            int val;
            if(snakeBool[i])
                val = levelDataScript.numBlocks[i];
            else
                val = -1;

            int index = 135 +
                            i * 2;

            string newLevelString = levelDataScript.levelString.Substring(0,index);
            // Only 0–9 are padded. -1 fits the two-char slot as it is.
            if(val < 10  && val != -1)
                newLevelString += "0";
            string valString = val.ToString();
            newLevelString += valString;
            newLevelString += levelDataScript.levelString.Substring(index + 2);

            levelDataScript.levelString = newLevelString;
        }
    }

    //Clears editor by resetting the block array and the string.
    private void clearEditor()
    {
        //@clear level string
        levelDataScript.levelString = string.Empty; //reset string
        // Default layout: 125 "A" cells, five zero digits at 125–129, the light angle "325" at
        // 130–132, floating at 133, one more "0" at 134, five sizes at 135–144, and the name from
        // 145.
        for(int i = 0; i < (5*5*5); i++)
            levelDataScript.levelString += "A";

        levelDataScript.levelString += "0";
        levelDataScript.levelString += "0";
        levelDataScript.levelString += "0";
        levelDataScript.levelString += "0";
        levelDataScript.levelString += "0";
        levelDataScript.levelString += "325";       //Light angle
        levelDataScript.levelString += "0";         //Floating
        levelDataScript.levelString += "0";
        levelDataScript.levelString += "00";          //Snake numBlocks
        levelDataScript.levelString += "00";
        levelDataScript.levelString += "00";
        levelDataScript.levelString += "00";
        levelDataScript.levelString += "00";
        levelDataScript.levelString += "My Level";  //level name

        editorCubeArray = new GameObject[5,5,5];

        // Rewrites the size slots from numBlocks, with negative sizes written as "00".
        initializeSnakeSizes();
    }

    //Called when new/clear level button is clicked
    //changes level string back to default, clears everything
    //and loads scene again.
    public void newLevel()
    {
        // Same layout as clearEditor except that each size is "-1". The string is saved as
        // "editorLevel" and the scene reloads, so Start loads it.
        levelDataScript.levelString = string.Empty;
        for(int i = 0; i < (5*5*5); i++)
            levelDataScript.levelString += "A";

        levelDataScript.levelString += "0";         //red
        levelDataScript.levelString += "0";         //texture
        levelDataScript.levelString += "0";         //ground
        levelDataScript.levelString += "0";         //wall
        levelDataScript.levelString += "0";         //background
        levelDataScript.levelString += "325";       //Light angle
        levelDataScript.levelString += "0";         //Floating
        levelDataScript.levelString += "0";
        levelDataScript.levelString += "-1";          //Snake numBlocks
        levelDataScript.levelString += "-1";
        levelDataScript.levelString += "-1";
        levelDataScript.levelString += "-1";
        levelDataScript.levelString += "-1";
        levelDataScript.levelString += "My Level";  //level name

        editorCubeArray = new GameObject[5,5,5];


        PlayerPrefs.SetString( "editorLevel", levelDataScript.levelString );
        Application.LoadLevel("buildLevel");
    }

    //Returns if the block to be added is in a valid position.
    //Get position of intended add from the newPosition vector
    //And the old position from the oldPosition vector
    //makes sure it is in bounds of the 5x5 array
    //We need to make sure position is free if we are adding block
    //if we are removing one, this is no longer an issue.
    private bool validPosition( Vector3 newPosition, Vector3 oldPosition, levelData.blockType blockType )
    {
        //@remove block
        if( blockType == levelData.blockType.NOTHING )
        {
            // A removal is refused only when the cell is below y 0. Adding needs every coordinate
            // in 0–4 and an empty cell.
            if( oldPosition.y < 0 )
                return false;
            return true;
        }
        //@add block
        //If out of bounds, return false
        if( newPosition.x < 0 || newPosition.x >= 5 ||
            newPosition.y < 0 || newPosition.y >= 5 ||
            newPosition.z < 0 || newPosition.z >= 5 )
        {
            return false;
        }
        //Check if location is free
        if(	levelDataScript.blockArray[ (int)newPosition.x, (int)newPosition.y, (int)newPosition.z ] !=
            levelData.blockType.NOTHING )
        {
            return false;
        }

        return true;
    }

    //Clears level, and loads a new one.
    private void loadLevel(string levelString)
    {
        //reset arrays
        levelDataScript.clearArray();

        //Set current string to new string
        levelDataScript.levelString = levelString;

        //Load level values into this controller from level string
        levelDataScript.loadDataFromString(levelString);

        //For every character in the new string,
        //add a cube for any non-empty characters
        //Should populate the level editor with the proper cubes.
        for( int x = 0; x < 5; x++ )
        {
            for( int y = 0; y < 5; y++ )
            {
                for( int z = 0; z < 5; z++ )
                {
                    // Same index formula as addCube. NOTHING cells are skipped, so they get no
                    // cube.
                    int index = 	z + 
                                    (y)*5 +
                                    (x)*25;
                    string foundString = levelString.Substring( index,1 );
                    Vector3 position = new Vector3(x,y,z);
                    levelData.blockType convertedType = stringToBlockType(foundString);
                    if(convertedType != levelData.blockType.NOTHING)
                    {
                        // Placing a start or target clears others of its colour first. If a string
                        // holds two of one colour, only the later one in x, y, z order survives.
                        addCube(convertedType, position, position);
                    }
                }
            }
        }

        // The sizes are rewritten after the cubes are placed.
        initializeSnakeSizes();
    }

    // Use this for initialization
    void Start ()
    {
        // Defaults are set first, so the array and string exist even when no saved level is found.
        clearEditor();
        //Load lastest editor level, if it exists
        if(PlayerPrefs.HasKey("editorLevel"))
        {
            loadLevel( PlayerPrefs.GetString("editorLevel") );
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
        //Event for editor clicking
        if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only faces on layer 10 are hit, within 500 units.
            int layerMask = 1 << 10;	//editorCubeFaceLayer
            if(Physics.Raycast(ray, out hit, 500, layerMask))
            {
                //Retrieve position and vector of hit
                GameObject hitObject = hit.transform.gameObject;

                //Left button adds/removes block
                if(Input.GetMouseButtonDown(0))
                {
                    //Block to be added/removed
                    Vector3 newPosition = hitObject.transform.position + 
                            hitObject.GetComponent<editorCubeFace>().offset;
                    // The new cell is the face position plus the face's offset, the neighbour
                    // across the clicked face. The old cell is the face's parent cube. Edits
                    // happen only with no editor menu open and no GUI press.
                    if( (validPosition(newPosition, hitObject.transform.parent.position, selectedBlockType))
                        &&   (editorGUIScript.openMenu == editorGUI.editorMenu.NOTHING)
                        &&   !guiBeingPressed )
                    {
                        addCube(selectedBlockType, newPosition, hitObject.transform.parent.position);
                        pauseDrag = true;
                    }
                }
                else // right button removes block (dont remove floor tho)
                {
                    // Faces below y 0 are the floor and cannot be removed.
                    if( hitObject.transform.position.y >= 0)
                    {
                        Vector3 newPosition = hitObject.transform.position + 
                                hitObject.GetComponent<editorCubeFace>().offset;
                        // A right click always removes the parent cube's cell, whatever type is
                        // selected.
                        if( (validPosition(newPosition, hitObject.transform.parent.position, levelData.blockType.NOTHING))
                            &&   (editorGUIScript.openMenu == editorGUI.editorMenu.NOTHING)
                            &&   !guiBeingPressed)
                        {
                            pauseDrag = true;
                            addCube(levelData.blockType.NOTHING, newPosition, hitObject.transform.parent.position);
                        }
                    }
                }
            }
        }

        //Stop pausing drag on mouse release
        if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
            pauseDrag = false;



    }
}
