/*
 * Holds one level's 5x5x5 cell grid and its look settings, parsed from a fixed-width string, and
 * decides when the level is won. Awake picks the string source from PlayerPrefs, clears the grid
 * and parses it. When spawnAtStart is set, Awake also hands the grid to the spawn and
 * wall-building scripts. checkWin compares each used colour's target cell with that colour's start
 * type and, on the first win, plays the cheer and updates per-level progress values in
 * PlayerPrefs. The cycle and replace methods change single settings or string characters, and
 * Start picks music from the background.
 */
using System;
using UnityEngine;

public class levelData : MonoBehaviour
{
    public enum backgroundType
    {
        PINK,
        GREEN,
        BLUE
    }

    public enum blockTextureType
    {
        CHECKER,
        DIAGONAL,
        TARGET,
        PLAID,
        OCTOGON
    }

    public enum blockType
    {
        NOTHING,
        WALL,
        BLUESTART,
        GREENSTART,
        ORANGESTART,
        PURPLESTART,
        REDSTART,
        BLUETARGET,
        GREENTARGET,
        ORANGETARGET,
        PURPLETARGET,
        REDTARGET
    }

    public enum colorType
    {
        LIGHT,
        DARK
    }

    public enum levelMode
    {
        STORY,
        CUSTOM,
        EDITOR
    }

    public string levelString;

    public string levelName;

    /// <summary>
    /// Indexed [i, j, k], each from 0 to 4. clearArray allocates it and loadDataFromString only
    /// writes into it, so clearArray has to run first.
    /// </summary>
    public levelData.blockType[, ,] blockArray;

    public levelData.colorType blockColor;

    public levelData.blockTextureType blockTexture;

    public levelData.colorType groundColor;

    public levelData.colorType wallColor;

    public levelData.backgroundType backgroundColor;

    public int lightAngle;

    public bool floating;

    public int numSnakes;

    public bool won;

    public bool spawnAtStart;

    public levelData.levelMode currentLevelMode;

    public bool editorMode;

    /// <summary>
    /// Block count per colour in the order blue, green, orange, purple, red. -1 marks a colour the
    /// level does not use, and checkWin skips it.
    /// </summary>
    public int[] numBlocks;

    /// <summary>
    /// Grid cell of each colour's target, in the same order as numBlocks, filled while parsing.
    /// </summary>
    public Vector3[] targetPositions;

    public buildWallMesh wallBuildingScript;

    public levelSpawn levelSpawnScript;

    public snakeController snakeControllerScript;

    public GameObject confettiParticles;

    public levelList levelListScript;

    public GameObject musicController;

    public AudioClip[] musicClips;

    /// <summary>
    /// Guards the one-time cheer and progress update. Later calls to checkWin still return true but
    /// record nothing.
    /// </summary>
    private bool cheered;

    private void OnApplicationQuit()
    {
        // Stores "main" as the menu location and saves PlayerPrefs to disk before the application
        // exits.
        PlayerPrefs.SetString("menuLocation", "main");
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The level is won when every used colour's target cell holds that colour's START value, with
    /// indices 0 to 4 paired with BLUESTART to REDSTART. A colour with numBlocks below 0 is
    /// ignored, and a level where all five are ignored never counts as won. For example, with only
    /// blue and purple used, the cells at targetPositions[0] and [3] must hold BLUESTART and
    /// PURPLESTART.
    /// </summary>
    public bool checkWin()
    {
        bool noSnakesUsed = true;
        for (int i = 0; i < 5; i++)
        {
            if (this.numBlocks[i] >= 0)
            {
                noSnakesUsed = false;
                Vector3 targetPos = this.targetPositions[i];
                if (i == 0)
                {
                    if (this.blockArray[(int)targetPos.x, (int)targetPos.y, (int)targetPos.z] != levelData.blockType.BLUESTART)
                    {
                        return false;
                    }
                }
                else if (i == 1)
                {
                    if (this.blockArray[(int)targetPos.x, (int)targetPos.y, (int)targetPos.z] != levelData.blockType.GREENSTART)
                    {
                        return false;
                    }
                }
                else if (i == 2)
                {
                    if (this.blockArray[(int)targetPos.x, (int)targetPos.y, (int)targetPos.z] != levelData.blockType.ORANGESTART)
                    {
                        return false;
                    }
                }
                else if (i == 3)
                {
                    if (this.blockArray[(int)targetPos.x, (int)targetPos.y, (int)targetPos.z] != levelData.blockType.PURPLESTART)
                    {
                        return false;
                    }
                }
                else if (i == 4 && this.blockArray[(int)targetPos.x, (int)targetPos.y, (int)targetPos.z] != levelData.blockType.REDSTART)
                {
                    return false;
                }
            }
        }
        if (noSnakesUsed)
        {
            return false;
        }
        if (!this.cheered)
        {
            this.cheered = true;
            this.confettiParticles.GetComponent<AudioSource>().Play();
            // Finds the level's index by name among the levelStrings from index 50 up, keeping the
            // last match; the name is everything from character 145 on. A stored levelNumber in
            // STORY mode then replaces the result of that search.
            int levelIndex = -1;
            for (int j = 50; j < this.levelListScript.levelStrings.Length; j++)
            {
                if (this.levelName == this.levelListScript.levelStrings[j].Substring(145))
                {
                    levelIndex = j;
                }
            }
            if (PlayerPrefs.HasKey("levelNumber") && PlayerPrefs.GetString("levelMode") == "STORY")
            {
                levelIndex = PlayerPrefs.GetInt("levelNumber");
            }
            if (levelIndex != -1)
            {
                // Progress is one int per level name, and a missing key reads as 0. Solving a
                // level whose value is 1 sets the first level at or after it with value 0 to 1,
                // searching only to the end of its group (10, 20, 35 or 50). The solved level is
                // then set to 2 either way. For example, index 12 searches 12 to 19 and index 40
                // searches 40 to 49.
                if (PlayerPrefs.GetInt(levels.getLevelData(levelIndex).Substring(145)) == 1)
                {
                    int groupEnd;
                    if (levelIndex < 10)
                    {
                        groupEnd = 10;
                    }
                    else if (levelIndex < 20)
                    {
                        groupEnd = 20;
                    }
                    else if (levelIndex < 35)
                    {
                        groupEnd = 35;
                    }
                    else
                    {
                        groupEnd = 50;
                    }
                    // The scan starts at the solved level itself, which holds 1 at this point and
                    // so is passed over.
                    for (int k = levelIndex; k < groupEnd; k++)
                    {
                        if (PlayerPrefs.GetInt(levels.getLevelData(k).Substring(145)) == 0)
                        {
                            PlayerPrefs.SetInt(levels.getLevelData(k).Substring(145), 1);
                            break;
                        }
                    }
                }
                PlayerPrefs.SetInt(levels.getLevelData(levelIndex).Substring(145), 2);
            }
        }
        return true;
    }

    /// <summary>
    /// Allocates a new 5x5x5 grid of NOTHING in place of the old one. It must run before
    /// loadDataFromString, which only writes cells.
    /// </summary>
    public void clearArray()
    {
        int size = 5;
        this.blockArray = new levelData.blockType[size, size, size];
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                for (int k = 0; k < size; k++)
                {
                    this.blockArray[i, j, k] = levelData.blockType.NOTHING;
                }
            }
        }
    }

    /// <summary>
    /// Steps through the five textures and wraps from OCTOGON back to CHECKER.
    /// </summary>
    public void cycleTexture()
    {
        this.blockTexture += 1;
        if (this.blockTexture > levelData.blockTextureType.OCTOGON)
        {
            this.blockTexture = levelData.blockTextureType.CHECKER;
        }
    }

    /// <summary>
    /// Cycles (wall, block) through light/light, dark/light, dark/dark, light/dark and back to
    /// light/light; the ground always matches the wall.
    /// </summary>
    public void cycleBlockColor()
    {
        if (this.wallColor == levelData.colorType.LIGHT && this.blockColor == levelData.colorType.LIGHT)
        {
            this.wallColor = levelData.colorType.DARK;
            this.groundColor = levelData.colorType.DARK;
            this.blockColor = levelData.colorType.LIGHT;
        }
        else if (this.wallColor == levelData.colorType.DARK && this.blockColor == levelData.colorType.DARK)
        {
            this.wallColor = levelData.colorType.LIGHT;
            this.groundColor = levelData.colorType.LIGHT;
            this.blockColor = levelData.colorType.DARK;
        }
        else if (this.wallColor == levelData.colorType.DARK && this.blockColor == levelData.colorType.LIGHT)
        {
            this.wallColor = levelData.colorType.DARK;
            this.groundColor = levelData.colorType.DARK;
            this.blockColor = levelData.colorType.DARK;
        }
        else
        {
            this.wallColor = levelData.colorType.LIGHT;
            this.groundColor = levelData.colorType.LIGHT;
            this.blockColor = levelData.colorType.LIGHT;
        }
    }

    /// <summary>
    /// Goes pink, green, blue, then back to pink.
    /// </summary>
    public void cycleBackground()
    {
        this.backgroundColor += 1;
        if (this.backgroundColor > levelData.backgroundType.BLUE)
        {
            this.backgroundColor = levelData.backgroundType.PINK;
        }
    }

    public void cycleFloating()
    {
        this.floating = !this.floating;
    }

    /// <summary>
    /// Overwrites characters in place and keeps the string length: the text before index, then the
    /// new characters, then the rest after them. For example, index 130 with "090" replaces the
    /// three light angle digits. index plus characters.Length must not run past the end of the
    /// string, or Substring throws.
    /// </summary>
    public void replaceLevelStringCharacters(int index, string characters)
    {
        string newLevelString = this.levelString.Substring(0, index);
        newLevelString += characters;
        newLevelString += this.levelString.Substring(index + characters.Length);
        this.levelString = newLevelString;
    }

    /// <summary>
    /// Layout by character: 0-124 cells, 125 block colour, 126 texture, 127 ground colour, 128 wall
    /// colour, 129 background, 130-132 light angle, 133 floating flag, 134 snake count, 135-144
    /// five two-character block counts, and 145 onward the name.
    /// </summary>
    public void loadDataFromString(string levelString)
    {
        this.levelString = levelString;
        // Targets missing from the string stay at the zero vector.
        this.targetPositions = new Vector3[5];
        this.targetPositions[0] = new Vector3(0f, 0f, 0f);
        int size = 5;
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                for (int k = 0; k < size; k++)
                {
                    // Cell (i, j, k) is at character k + 5j + 25i, so k changes fastest; for
                    // example, cell (1, 2, 3) is character 38. Letters are upper-cased, and any
                    // character outside A to L leaves the cell as NOTHING.
                    string blockCode = levelString.Substring(k + j * 5 + i * 25, 1).ToUpper();
                    levelData.blockType cellType = levelData.blockType.NOTHING;
                    if (blockCode == "A")
                    {
                        cellType = levelData.blockType.NOTHING;
                    }
                    else if (blockCode == "B")
                    {
                        cellType = levelData.blockType.WALL;
                    }
                    else if (blockCode == "C")
                    {
                        cellType = levelData.blockType.BLUESTART;
                    }
                    else if (blockCode == "D")
                    {
                        cellType = levelData.blockType.GREENSTART;
                    }
                    else if (blockCode == "E")
                    {
                        cellType = levelData.blockType.ORANGESTART;
                    }
                    else if (blockCode == "F")
                    {
                        cellType = levelData.blockType.PURPLESTART;
                    }
                    else if (blockCode == "G")
                    {
                        cellType = levelData.blockType.REDSTART;
                    }
                    else if (blockCode == "H")
                    {
                        cellType = levelData.blockType.BLUETARGET;
                        // If a target letter appears more than once, the last one in string order
                        // sets the position.
                        this.targetPositions[0] = new Vector3(i, j, k);
                    }
                    else if (blockCode == "I")
                    {
                        cellType = levelData.blockType.GREENTARGET;
                        this.targetPositions[1] = new Vector3(i, j, k);
                    }
                    else if (blockCode == "J")
                    {
                        cellType = levelData.blockType.ORANGETARGET;
                        this.targetPositions[2] = new Vector3(i, j, k);
                    }
                    else if (blockCode == "K")
                    {
                        cellType = levelData.blockType.PURPLETARGET;
                        this.targetPositions[3] = new Vector3(i, j, k);
                    }
                    else if (blockCode == "L")
                    {
                        cellType = levelData.blockType.REDTARGET;
                        this.targetPositions[4] = new Vector3(i, j, k);
                    }
                    this.blockArray[i, j, k] = cellType;
                }
            }
        }
        this.blockColor = (levelData.colorType)Convert.ToInt32(levelString.Substring(125, 1));
        this.blockTexture = (levelData.blockTextureType)Convert.ToInt32(levelString.Substring(126, 1));
        this.groundColor = (levelData.colorType)Convert.ToInt32(levelString.Substring(127, 1));
        this.wallColor = (levelData.colorType)Convert.ToInt32(levelString.Substring(128, 1));
        this.backgroundColor = (levelData.backgroundType)Convert.ToInt32(levelString.Substring(129, 1));
        this.lightAngle = Convert.ToInt32(levelString.Substring(130, 3));
        this.floating = (Convert.ToInt32(levelString.Substring(133, 1)) == 1);
        this.numSnakes = Convert.ToInt32(levelString.Substring(134, 1));
        this.numBlocks = new int[5];
        // Each count is two characters, so it can range from -1 (unused) to 99; Convert.ToInt32
        // throws FormatException on text that is not a number.
        this.numBlocks[0] = Convert.ToInt32(levelString.Substring(135, 2));
        this.numBlocks[1] = Convert.ToInt32(levelString.Substring(137, 2));
        this.numBlocks[2] = Convert.ToInt32(levelString.Substring(139, 2));
        this.numBlocks[3] = Convert.ToInt32(levelString.Substring(141, 2));
        this.numBlocks[4] = Convert.ToInt32(levelString.Substring(143, 2));
        // Everything after the fixed fields is the name, so the name can be any length.
        this.levelName = levelString.Substring(145);
    }

    private void Awake()
    {
        // A missing levelMode key keeps the mode set in the inspector.
        if (PlayerPrefs.HasKey("levelMode"))
        {
            if (PlayerPrefs.GetString("levelMode") == "EDITOR")
            {
                this.currentLevelMode = levelData.levelMode.EDITOR;
            }
            else if (PlayerPrefs.GetString("levelMode") == "CUSTOM")
            {
                this.currentLevelMode = levelData.levelMode.CUSTOM;
            }
            else
            {
                this.currentLevelMode = levelData.levelMode.STORY;
            }
        }
        this.clearArray();
        // The default level is an empty grid with light colours, the checker texture, a pink
        // background, light angle 325, no floating, no snakes, every colour unused, and the name
        // My Level. Its fixed part is exactly 145 characters, so the name starts at 145.
        string defaultLevelString = string.Empty;
        for (int i = 0; i < 125; i++)
        {
            defaultLevelString += "A";
        }
        defaultLevelString += "0";
        defaultLevelString += "0";
        defaultLevelString += "0";
        defaultLevelString += "0";
        defaultLevelString += "0";
        defaultLevelString += "325";
        defaultLevelString += "0";
        defaultLevelString += "0";
        defaultLevelString += "-1";
        defaultLevelString += "-1";
        defaultLevelString += "-1";
        defaultLevelString += "-1";
        defaultLevelString += "-1";
        defaultLevelString += "My Level";
        string levelString = defaultLevelString;
        // In play scenes the stored levelString, if any, is parsed and the grid goes to the
        // spawner and the wall builder. Otherwise a stored editorLevel, or the default, is only
        // parsed.
        if (this.spawnAtStart)
        {
            if (PlayerPrefs.HasKey("levelString"))
            {
                levelString = PlayerPrefs.GetString("levelString");
            }
            this.loadDataFromString(levelString);
            this.levelSpawnScript.spawnLevel(this.blockArray);
            this.wallBuildingScript.constructWalls(this.blockArray);
        }
        else if (PlayerPrefs.HasKey("editorLevel"))
        {
            levelString = PlayerPrefs.GetString("editorLevel");
            this.loadDataFromString(levelString);
        }
        else
        {
            this.loadDataFromString(levelString);
        }
    }

    private void Start()
    {
        // Outside editor mode the music follows the background: green plays clip 0 at volume 0.4,
        // blue plays clip 1 and pink plays clip 2, both at 0.12. musicClips needs at least three
        // entries.
        if (!this.editorMode)
        {
            if (this.backgroundColor == levelData.backgroundType.BLUE)
            {
                this.musicController.GetComponent<AudioSource>().volume = 0.12f;
                this.musicController.GetComponent<AudioSource>().clip = this.musicClips[1];
            }
            if (this.backgroundColor == levelData.backgroundType.PINK)
            {
                this.musicController.GetComponent<AudioSource>().volume = 0.12f;
                this.musicController.GetComponent<AudioSource>().clip = this.musicClips[2];
            }
            if (this.backgroundColor == levelData.backgroundType.GREEN)
            {
                this.musicController.GetComponent<AudioSource>().volume = 0.4f;
                this.musicController.GetComponent<AudioSource>().clip = this.musicClips[0];
            }
            this.musicController.GetComponent<AudioSource>().Play();
        }
    }
}
