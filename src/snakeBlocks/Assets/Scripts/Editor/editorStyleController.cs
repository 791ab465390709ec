using UnityEngine;

/// <summary>
/// This script is attacthed to the level editor scene controller.
/// It stores references to various materials, textures, game objects and such in the level editor
/// and can apply changes to the editor style, based on the information in the levelDataScript
/// and the editorManagerScript.
/// </summary>
public class editorStyleController : MonoBehaviour
{
    public GameObject backgroundObject1;
    public GameObject backgroundObject2;
    public Camera cam;
    public GameObject[] wallObjects;
    public GameObject floorObject;
    public GameObject mainLight;
    public editorManager editorManagerScript;
    public levelData levelDataScript;

    public Material[] blockMaterials;
    public Material[] backgroundMaterials;
    public Color[] backgroundColors;

    //Refreshes all colors and materials in the level editor based on
    //the levelDataScript and the editorManagerScript
    public void refreshStyle()
    {
        //@refresh block styles
        for( int x = 0; x < 5; x++ )
        {
            for( int y = 0; y < 5; y++ )
            {
                for( int z = 0; z < 5; z++ )
                {
                    if(	editorManagerScript.editorCubeArray[x,y,z] != null &&
                        (editorManagerScript.editorCubeArray[x,y,z].name.Contains("Wall"))	)
                    {
                        // Only cells holding a "Wall" cube are restyled, and empty cells are
                        // skipped. blockMaterials is laid out two colors per texture, so the index
                        // is texture*2 + color. For example, texture 1 with color 0 uses index 2.
                        editorManagerScript.editorCubeArray[x,y,z].renderer.material =
                        //Texture           //Color
                        blockMaterials[(int)levelDataScript.blockTexture*2 + (int)levelDataScript.blockColor] ;
                    }
                }
            }
        }
        //@refresh floor style
        floorObject.renderer.material = blockMaterials[(int)levelDataScript.blockTexture*2 + (int)levelDataScript.groundColor] ;

        //@refresh wall styles
        for(int i = 0; i < 8; i++)
        {
        // wallObjects must hold at least 8 entries. Walls use the same texture as the blocks but
        // take wallColor.
        wallObjects[i].renderer.material = blockMaterials[(int)levelDataScript.blockTexture*2 + (int)levelDataScript.wallColor] ;
        }

        //@refresh background styles
        Vector2 background1Offset = backgroundObject1.renderer.material.mainTextureOffset;
        // Offsets are read before the materials are swapped and written back afterwards. Otherwise
        // the scrolling background would jump to the new material's own offset.
        Vector2 background2Offset = backgroundObject2.renderer.material.mainTextureOffset;

        backgroundObject1.renderer.material = backgroundMaterials[(int)levelDataScript.backgroundColor];
        backgroundObject2.renderer.material = backgroundMaterials[(int)levelDataScript.backgroundColor];

        backgroundObject1.renderer.material.mainTextureOffset = background1Offset;
        backgroundObject2.renderer.material.mainTextureOffset = background2Offset;

        cam.backgroundColor = backgroundColors[(int)levelDataScript.backgroundColor];

        //@refresh floating styles
        for(int i = 0; i < 8; i++)
        {
        // A floating level hides both the walls and the floor.
        wallObjects[i].renderer.enabled = !levelDataScript.floating;
        }
        floorObject.renderer.enabled = !levelDataScript.floating;

        //Set level string colors
        //red
        levelDataScript.replaceLevelStringCharacters( 125, ((int)levelDataScript.blockColor).ToString() );
        //texture
        levelDataScript.replaceLevelStringCharacters( 126, ((int)levelDataScript.blockTexture).ToString() );
        //ground
        levelDataScript.replaceLevelStringCharacters( 127, ((int)levelDataScript.groundColor).ToString() );
        //wall
        levelDataScript.replaceLevelStringCharacters( 128, ((int)levelDataScript.wallColor).ToString() );
        //background
        levelDataScript.replaceLevelStringCharacters( 129, ((int)levelDataScript.backgroundColor).ToString() );
        //light
        string lightAngleString;
        // Style digits go at 125-129, one character each, so every value must be a single digit.
        // The light angle takes three characters, 130-132, padded with zeros: 5 becomes "005" and
        // 45 becomes "045".
        if( levelDataScript.lightAngle < 10 )
            lightAngleString = "00" + levelDataScript.lightAngle.ToString();
        else if( levelDataScript.lightAngle < 100 )
            lightAngleString = "0" + levelDataScript.lightAngle.ToString();
        else
            lightAngleString = levelDataScript.lightAngle.ToString();
        levelDataScript.replaceLevelStringCharacters( 130, lightAngleString );

        // The light keeps a fixed 45 degree tilt and turns about the vertical axis by the stored
        // angle.
        mainLight.transform.rotation = Quaternion.Euler( 45, levelDataScript.lightAngle, 0 );

        // The floating flag follows the angle's three characters, at 133.
        string floatingString = "0";
        if(levelDataScript.floating)
            floatingString = "1";
        levelDataScript.replaceLevelStringCharacters( 133, floatingString );


    }
}
