/*
 * Loads the level stored under the "loadedLevel" key into the sibling levelData and spawns it
 * through the sibling levelDataSpawner; RequireComponent makes sure both siblings exist. Awake
 * clears the grid, parses the string, then spawns. That order matters because clearArray allocates
 * the grid that parsing writes into and spawning reads. The string here uses a different layout
 * from levelData.loadDataFromString, with settings first and cells from character 20, and it also
 * sets the GUI's level type.
 */
using UnityEngine;

[RequireComponent(typeof(levelData)), RequireComponent(typeof(levelDataSpawner))]
public class levelDataLoader : MonoBehaviour
{
    public guiScript levelGuiScript;

    /// <summary>
    /// Builds a fixed sample level and spawns it: three walls in a row at x 2, y 4, and blue and
    /// purple starts, each with its target one step further along k. It uses two snakes and the
    /// dark plaid look, and it swaps in its own array instead of filling the existing one.
    /// </summary>
    private void test()
    {
        int size = 5;
        levelData.blockType[, ,] blocks = new levelData.blockType[size, size, size];
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                for (int k = 0; k < size; k++)
                {
                    blocks[i, j, k] = levelData.blockType.NOTHING;
                }
            }
        }
        blocks[2, 4, 0] = levelData.blockType.WALL;
        blocks[2, 4, 1] = levelData.blockType.WALL;
        blocks[2, 4, 2] = levelData.blockType.WALL;
        blocks[1, 2, 3] = levelData.blockType.BLUESTART;
        blocks[1, 2, 4] = levelData.blockType.BLUETARGET;
        blocks[2, 3, 3] = levelData.blockType.PURPLESTART;
        blocks[2, 3, 4] = levelData.blockType.PURPLETARGET;
        base.GetComponent<levelData>().numSnakes = 2;
        base.GetComponent<levelData>().blockTexture = levelData.blockTextureType.PLAID;
        base.GetComponent<levelData>().blockColor = levelData.colorType.DARK;
        base.GetComponent<levelData>().blockArray = blocks;
        base.GetComponent<levelDataSpawner>().spawnLevel();
    }

    /// <summary>
    /// Characters 0 to 9 hold block colour, texture, ground colour, wall colour, background, a
    /// three-digit light angle, the floating flag and the snake count; characters 10 to 19 are not
    /// read. This parser sets neither target positions nor block counts.
    /// </summary>
    private void loadFromString(string levelString)
    {
        base.GetComponent<levelData>().blockColor = (levelData.colorType)System.Convert.ToInt32(levelString.Substring(0, 1));
        base.GetComponent<levelData>().blockTexture = (levelData.blockTextureType)System.Convert.ToInt32(levelString.Substring(1, 1));
        base.GetComponent<levelData>().groundColor = (levelData.colorType)System.Convert.ToInt32(levelString.Substring(2, 1));
        base.GetComponent<levelData>().wallColor = (levelData.colorType)System.Convert.ToInt32(levelString.Substring(3, 1));
        base.GetComponent<levelData>().backgroundColor = (levelData.backgroundType)System.Convert.ToInt32(levelString.Substring(4, 1));
        base.GetComponent<levelData>().lightAngle = System.Convert.ToInt32(levelString.Substring(5, 3));
        base.GetComponent<levelData>().floating = (System.Convert.ToInt32(levelString.Substring(8, 1)) == 1);
        base.GetComponent<levelData>().numSnakes = System.Convert.ToInt32(levelString.Substring(9, 1));
        int size = 5;
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                for (int k = 0; k < size; k++)
                {
                    // Cells start at character 20 with k changing fastest, so cell (1, 2, 3) is
                    // character 58 and the last cell is 144. Unknown letters leave the cell as
                    // NOTHING.
                    string blockCode = levelString.Substring(20 + k + j * 5 + i * 25, 1).ToUpper();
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
                    }
                    else if (blockCode == "I")
                    {
                        cellType = levelData.blockType.GREENTARGET;
                    }
                    else if (blockCode == "J")
                    {
                        cellType = levelData.blockType.ORANGETARGET;
                    }
                    else if (blockCode == "K")
                    {
                        cellType = levelData.blockType.PURPLETARGET;
                    }
                    else if (blockCode == "L")
                    {
                        cellType = levelData.blockType.REDTARGET;
                    }
                    base.GetComponent<levelData>().blockArray[i, j, k] = cellType;
                }
            }
        }
        // The rest of the string from 145 is a level type code that must be exactly "0", "1" or
        // "2"; anything else leaves the GUI's current type unchanged.
        string levelTypeCode = levelString.Substring(145);
        print(levelTypeCode);
        if (levelTypeCode == "0")
        {
            this.levelGuiScript.currentLevelType = guiScript.levelType.STORY;
        }
        else if (levelTypeCode == "1")
        {
            this.levelGuiScript.currentLevelType = guiScript.levelType.CUSTOM;
        }
        else if (levelTypeCode == "2")
        {
            this.levelGuiScript.currentLevelType = guiScript.levelType.EDITTEST;
        }
    }

    private void Awake()
    {
        base.GetComponent<levelData>().clearArray();
        this.loadFromString(PlayerPrefs.GetString("loadedLevel"));
        base.GetComponent<levelDataSpawner>().spawnLevel();
    }
}
