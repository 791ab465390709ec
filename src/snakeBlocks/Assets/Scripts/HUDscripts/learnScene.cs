/*
 * Shows a one-screen tutorial text with a back image beneath it, sliding in from above and out
 * again. Awake places the panel one screen height above view with a target of zero. Update eases
 * yPosition toward yTarget each frame, and OnGUI draws at that offset. Releasing the mouse over
 * the back image raises the target and loads the main menu half a second later.
 */
using UnityEngine;
using System.Collections;

public class learnScene : MonoBehaviour
{
    public GUISkin guiSkin;
    public Texture2D backImage;

    private string learnString;
    private float yPosition;
    private float yTarget;

    /// <summary>
    /// Only waits and loads when started through StartCoroutine; the delay lets the slide-out
    /// animation play before the scene changes.
    /// </summary>
    public IEnumerator switchLevel(float delay, string levelName)
    {
        yield return new WaitForSeconds(delay);
        Application.LoadLevel( levelName );
    }
    public void deactivate()
    {
        // Moves the target above the view; Update then eases the panel up toward it.
        yTarget = -Screen.height*1.5f;
    }

    // Use this for initialization
    void Awake()
    {
        this.yTarget = 0;
        // Starts one screen height above the top edge, so the panel slides down into place toward
        // the yTarget of 0.
        this.yPosition = -Screen.height;
        // Each piece begins and ends with a space, so neighbouring words end up separated by two
        // spaces in the shown text.
        this.learnString =  "Quick " +
                            " Snake " +
                            " Blocks " +
                            " tutorial:\n\n" +
                            "Click " +
                            " and " +
                            " drag " +
                            " the " +
                            " snake " +
                            " heads " +
                            " to " +
                            " pull " +
                            " or " +
                            " push " +
                            " them " +
                            " around " +
                            " in " +
                            " 3D " +
                            " space. " +
                            " Click " +
                            " and " +
                            " drag " +
                            " anywhere " +
                            " else " +
                            " to " +
                            " change " +
                            " the " +
                            " camera. " +
                            " The " +
                            " goal " +
                            " is " +
                            " for " +
                            " each " +
                            " snake " +
                            " to " +
                            " reach " +
                            " the " +
                            " target " +
                            " block " +
                            " of " +
                            " its " +
                            " color. " +
                            " Each " +
                            " snake " +
                            " has " +
                            " a " +
                            " limited " +
                            " number " +
                            " of " +
                            " blocks " +
                            " to " +
                            " use, " +
                            " so " +
                            " keep " +
                            " an " +
                            " eye " +
                            " on " +
                            " the " +
                            " numbers " +
                            " in " +
                            " the " +
                            " top " +
                            " left! " +
                            " You " +
                            " can " +
                            " also " +
                            " click " +
                            " the " +
                            " colored " +
                            " icons " +
                            " in " +
                            " the " +
                            " top " +
                            " left, " +
                            " or " +
                            " press " +
                            " backspace, " +
                            " to " +
                            " retract " +
                            " the " +
                            " snakes.";
    }

    void OnGUI()
    {
        GUI.skin = this.guiSkin;

        float screenWidth = Screen.width;
        float buttonWidth = screenWidth/4.5f;

        // Font size scales with screen width, so a 900-pixel-wide screen gives size 50.
        GUI.skin.label.fontSize = (int)(screenWidth/18.0f);
        GUI.Label(new Rect(0,this.yPosition, Screen.width, Screen.height), this.learnString);

        // Placed 1/1.2 of the screen height below the panel top and sized full width by half
        // width, so a 900-wide screen gives a 900x450 image; Update rebuilds this same rect for
        // its click test.
        Rect back = new Rect(0, Screen.height/1.2f + this.yPosition, screenWidth, screenWidth/2);
        GUI.DrawTexture(back, this.backImage);
    }



    // Update is called once per frame
    void Update()
    {
        float screenWidth = Screen.width;
        float buttonWidth = screenWidth/3;
        // Exponential ease: each frame covers deltaTime*3 of the remaining gap, about 5% at 60
        // frames per second, so the panel slows as it nears the target.
        this.yPosition = Mathf.Lerp(this.yPosition, this.yTarget, Time.deltaTime*3);

        Rect back = new Rect(0, Screen.height/1.2f + this.yPosition, screenWidth, screenWidth/2);

        if(Input.GetMouseButtonUp(0))
        {
            // Mouse y counts up from the bottom while GUI rects count down from the top, so y is
            // flipped with Screen.height before it is compared with yMin and yMax.
            if(Input.mousePosition.x > back.xMin)
            if(Input.mousePosition.x < back.xMax)
            if(Screen.height - Input.mousePosition.y > back.yMin)
            if(Screen.height - Input.mousePosition.y < back.yMax)
            {
                // Slides the panel out first, then the coroutine loads mainMenu after 0.5 seconds.
                deactivate();
                StartCoroutine(switchLevel(0.5f, "mainMenu"));
            }
        }
    }
}
