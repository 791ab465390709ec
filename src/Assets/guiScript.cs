/*
 * Draws the in-level immediate-mode GUI each frame: a pause menu of four buttons that slide in and
 * out, an options button, one row per snake with its icon and remaining block count, a block
 * visibility toggle, and a win screen with a next button. Four timers drive the slide: OnGUI
 * resets them when pausing or resuming, Update advances them, and bounceEquation turns each one
 * into a vertical position. Scene changes go through Application.LoadLevel and depend on
 * currentLevelType and levelNumber. Snake data comes from snakeSelectorScript and the win flag
 * from cubeArrayScript.
 */
using System;
using UnityEngine;

public class guiScript : MonoBehaviour
{
    public cubeArray cubeArrayScript;

    public snakeSelector snakeSelectorScript;

    public Texture2D winImage;

    public Texture2D blueIcon;

    public Texture2D greenIcon;

    public Texture2D orangeIcon;

    public Texture2D purpleIcon;

    public Texture2D redIcon;

    public GUISkin guiSkin;

    public Texture2D nextButtonTexture;

    /// <summary>
    /// Story level index. The arrow keys and the next button treat 0 to 49 as the valid range and
    /// go back to levelSelect past either end.
    /// </summary>
    public int levelNumber;

    public Texture2D invisibleTexture;

    public Texture2D visibleTexture;

    public Texture2D optionsTexture;

    public Texture2D buttonTexLevelSelect;

    public Texture2D buttonTexMute;

    public Texture2D buttonTexResetLevel;

    public Texture2D buttonTexResume;

    public Texture2D buttonTexUnmute;

    public guiScript.levelType currentLevelType;

    /// <summary>
    /// True while the blocks are switched to invisible; it picks which toggle texture is drawn and
    /// what a click on the toggle does.
    /// </summary>
    private bool invisible;

    /// <summary>
    /// Set once the win screen has made every block visible, so that pass runs only on the first
    /// winning frame.
    /// </summary>
    private bool winVisibilitySwitch;

    private bool paused;

    private bool muted;

    /// <summary>
    /// Slide timers for the four pause-menu buttons. A value of 10 means at rest: bounceEquation
    /// clamps anything at or above 1 to the end position, and Update only advances the timers while
    /// this one is below 10.
    /// </summary>
    private float levelSelectButtonTimer = 10f;

    private float muteButtonTimer = 10f;

    private float resetLevelButtonTimer = 10f;

    private float resumeButtonTimer = 10f;

    /// <summary>
    /// Ease-in for the menu slide. A negative t holds startPos, which delays a button; otherwise t
    /// is raised to the fourth power before Mathf.Lerp, which clamps it to 0..1. For example t =
    /// 0.5 moves 0.0625 of the way, so a button starts slowly and speeds up, and any t of 1 or more
    /// lands exactly on endPos.
    /// </summary>
    private float bounceEquation(float startPos, float endPos, float t)
    {
        if (t < 0f)
        {
            return startPos;
        }
        return Mathf.Lerp(startPos, endPos, t * t * t * t);
    }

    private void Start()
    {
        // Restores the mute state saved under the "muted" key; any value other than 1, including a
        // missing key, leaves it false.
        int mutedSetting = PlayerPrefs.GetInt("muted");
        if (mutedSetting == 1)
        {
            this.muted = true;
        }
    }

    private void Update()
    {
        // All four timers advance together at 2.2 units per second, so one button takes about 0.45
        // s to go from t = 0 to t = 1. Only this timer is tested. The other three always stay
        // within 0.75 of it, so when it reaches 10 they are already past 1 and at rest.
        if (this.levelSelectButtonTimer < 10f)
        {
            float speed = 2.2f;
            this.levelSelectButtonTimer += Time.deltaTime * speed;
            this.muteButtonTimer += Time.deltaTime * speed;
            this.resetLevelButtonTimer += Time.deltaTime * speed;
            this.resumeButtonTimer += Time.deltaTime * speed;
        }
        // Arrow keys work only in story levels and load the neighbouring scene directly. Stepping
        // before level 0 or after level 49 returns to the level select scene.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && this.currentLevelType == guiScript.levelType.STORY)
        {
            if (this.levelNumber > 0)
            {
                Application.LoadLevel(levels.getLevel(this.levelNumber - 1));
            }
            else
            {
                Application.LoadLevel("levelSelect");
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && this.currentLevelType == guiScript.levelType.STORY)
        {
            if (this.levelNumber < 49)
            {
                Application.LoadLevel(levels.getLevel(this.levelNumber + 1));
            }
            else
            {
                Application.LoadLevel("levelSelect");
            }
        }
    }

    private void OnGUI()
    {
        GUI.skin = this.guiSkin;
        // Sizes and vertical positions are fractions of the screen height, so the layout scales
        // with height; only the horizontal anchors on the right and middle use the width.
        float height = Screen.height;
        // While paused, each button's y runs from -height/8, just above the screen, down to slot
        // n*height/8 + height/7 for n = 0 to 3. With a height of 800 the slots sit at about 114,
        // 214, 314 and 414.
        if (this.paused)
        {
            // LEVEL SELECT BUTTON
            if (GUI.Button(new Rect(height / 12f, this.bounceEquation(-height / 8f, 0f * (height / 8f) + height / 7f, this.levelSelectButtonTimer), height / 2f, height / 8f), string.Empty))
            {
                // The level select button goes back to the screen that matches the level type: the
                // story list, the custom list or the level editor.
                if (this.currentLevelType == guiScript.levelType.STORY)
                {
                    Application.LoadLevel("levelSelect");
                }
                else if (this.currentLevelType == guiScript.levelType.CUSTOM)
                {
                    Application.LoadLevel("customLevelSelect");
                }
                else if (this.currentLevelType == guiScript.levelType.EDITTEST)
                {
                    Application.LoadLevel("levelEditor");
                }
            }
            // MUTE BUTTON
            Texture2D tex;
            if (this.muted)
            {
                tex = this.buttonTexUnmute;
            }
            else
            {
                tex = this.buttonTexMute;
            }
            if (GUI.Button(new Rect(height / 12f, this.bounceEquation(-height / 8f, 1f * (height / 8f) + height / 7f, this.muteButtonTimer), height / 2f, height / 8f), string.Empty))
            {
                // The local flag only picks the button texture. The sound itself is switched by
                // the audioController object, which is looked up by name and must exist in the
                // scene.
                this.muted = !this.muted;
                GameObject.Find("audioController").GetComponent<audioController>().toggleMute();
            }
            // RESET LEVEL BUTTON
            if (GUI.Button(new Rect(height / 12f, this.bounceEquation(-height / 8f, 2f * (height / 8f) + height / 7f, this.resetLevelButtonTimer), height / 2f, height / 8f), string.Empty))
            {
                // Reloads the scene that is currently loaded, using its build index.
                Application.LoadLevel(Application.loadedLevel);
            }
            // RESUME BUTTON
            if (GUI.Button(new Rect(height / 12f, this.bounceEquation(-height / 8f, 3f * (height / 8f) + height / 7f, this.resumeButtonTimer), height / 2f, height / 8f), string.Empty))
            {
                // Unpausing starts the slide-out with the top button first. Level select is
                // already 0.25 along, and each lower button waits 0.25 more, so resume leaves
                // about 0.34 s after level select.
                this.paused = false;
                this.levelSelectButtonTimer = 0.25f;
                this.muteButtonTimer = 0f;
                this.resetLevelButtonTimer = -0.25f;
                this.resumeButtonTimer = -0.5f;
            }
            // The textures are drawn after the buttons, at the same rects, so they sit on top; the
            // buttons have empty labels and act only as click areas.
            if (this.currentLevelType == guiScript.levelType.STORY || this.currentLevelType == guiScript.levelType.CUSTOM)
            {
                GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(-height / 8f, 0f * (height / 8f) + height / 7f, this.levelSelectButtonTimer), height / 2f, height / 8f), this.buttonTexLevelSelect);
            }
            else if (this.currentLevelType == guiScript.levelType.EDITTEST)
            {
                GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(-height / 8f, 0f * (height / 8f) + height / 7f, this.levelSelectButtonTimer), height / 2f, height / 8f), this.buttonTexLevelSelect);
            }
            GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(-height / 8f, 1f * (height / 8f) + height / 7f, this.muteButtonTimer), height / 2f, height / 8f), tex);
            GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(-height / 8f, 2f * (height / 8f) + height / 7f, this.resetLevelButtonTimer), height / 2f, height / 8f), this.buttonTexResetLevel);
            GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(-height / 8f, 3f * (height / 8f) + height / 7f, this.resumeButtonTimer), height / 2f, height / 8f), this.buttonTexResume);
        }
        else
        {
            // OPTIONS BUTTON
            GUI.DrawTexture(new Rect(Screen.width - height / 6.5f, height / 30f, height / 8f, height / 8f), this.optionsTexture);
            if (GUI.Button(new Rect(Screen.width - height / 6.5f, height / 30f, height / 8f, height / 8f), string.Empty))
            {
                // Pausing staggers the drop the other way. Resume and reset start moving at once,
                // while level select waits 0.5 (about 0.23 s), so the bottom buttons arrive first.
                this.paused = true;
                this.levelSelectButtonTimer = -0.5f;
                this.muteButtonTimer = -0.25f;
                this.resetLevelButtonTimer = 0f;
                this.resumeButtonTimer = 0.25f;
            }
            // One row per snake, spaced height/12 apart. The colour icon is a button that calls
            // removeBlock on that snake, and next to it is the number of blocks left, maxSnakeSize
            // minus blockListIndex.
            for (int i = 0; i < this.snakeSelectorScript.snakeList.Length; i++)
            {
                Texture2D texture;
                // colorNumber 1 to 4 pick blue, green, orange and purple; any other value shows
                // the red icon.
                if (this.snakeSelectorScript.snakeList[i].colorNumber == 1)
                {
                    texture = this.blueIcon;
                }
                else if (this.snakeSelectorScript.snakeList[i].colorNumber == 2)
                {
                    texture = this.greenIcon;
                }
                else if (this.snakeSelectorScript.snakeList[i].colorNumber == 3)
                {
                    texture = this.orangeIcon;
                }
                else if (this.snakeSelectorScript.snakeList[i].colorNumber == 4)
                {
                    texture = this.purpleIcon;
                }
                else
                {
                    texture = this.redIcon;
                }
                GUI.skin.label.fontSize = (int)(height / 25f);
                if (GUI.Button(new Rect(Screen.width / 13, Screen.height / 20 + i * (height / 12f), height / 15f, height / 15f), texture))
                {
                    this.snakeSelectorScript.snakeList[i].removeBlock();
                }
                // The count is drawn twice. The grey copy sits a little right and lower (width/4.9
                // and height/20 against width/5 and height/21), then the white copy goes on top,
                // which gives a drop shadow. The label colour is reset to white afterwards so
                // other labels are not grey.
                GUI.skin.label.normal.textColor = new Color(0.7f, 0.7f, 0.7f);
                GUI.Label(new Rect(Screen.width / 4.9f, Screen.height / 20 + i * (height / 12f), height / 15f, height / 15f), (this.snakeSelectorScript.snakeList[i].maxSnakeSize - this.snakeSelectorScript.snakeList[i].blockListIndex).ToString());
                GUI.skin.label.normal.textColor = Color.white;
                GUI.Label(new Rect(Screen.width / 5, Screen.height / 21 + i * (height / 12f), height / 15f, height / 15f), (this.snakeSelectorScript.snakeList[i].maxSnakeSize - this.snakeSelectorScript.snakeList[i].blockListIndex).ToString());
            }
            if (this.cubeArrayScript.won)
            {
                // The win image is a square as wide as the screen, placed so that its centre is a
                // third of the way down the screen.
                GUI.DrawTexture(new Rect(0f, Screen.height / 3 - Screen.width / 2, Screen.width, Screen.width), this.winImage);
                if (!this.winVisibilitySwitch)
                {
                    this.winVisibilitySwitch = true;
                    // invisible is cleared inside the loop, so it only changes if at least one
                    // block object exists.
                    foreach (block foundBlock in UnityEngine.Object.FindObjectsOfType(typeof(block)))
                    {
                        foundBlock.makeVisible();
                        this.invisible = false;
                    }
                }
                GUI.DrawTexture(new Rect(Screen.width / 2 - height / 6.666f, Screen.height / 2, height / 3.333f, height / 6.666f), this.nextButtonTexture);
                if (GUI.Button(new Rect(Screen.width / 2 - height / 6.666f, Screen.height / 2, height / 3.333f, height / 6.666f), string.Empty))
                {
                    // Custom and editor-test levels go back to their own screens, and story level
                    // 49 goes back to level select. Otherwise the next story level's getLevel
                    // result without its first character, its index, its data string and the STORY
                    // mode are written to PlayerPrefs before the title scene loads; levelData
                    // reads the levelString and levelNumber keys.
                    if (this.currentLevelType == guiScript.levelType.CUSTOM)
                    {
                        Application.LoadLevel("customLevelSelect");
                    }
                    else if (this.currentLevelType == guiScript.levelType.EDITTEST)
                    {
                        Application.LoadLevel("levelEditor");
                    }
                    else if (this.levelNumber == 49)
                    {
                        Application.LoadLevel("levelSelect");
                    }
                    else
                    {
                        PlayerPrefs.SetString("currentLevelName", levels.getLevel(this.levelNumber + 1).Substring(1));
                        PlayerPrefs.SetInt("levelNumber", this.levelNumber + 1);
                        PlayerPrefs.SetString("levelString", levels.getLevelData(this.levelNumber + 1));
                        PlayerPrefs.SetString("levelMode", "STORY");
                        Application.LoadLevel("levelTitle");
                    }
                }
            }
            // The icon shows what a click will do, and the click applies makeVisible or
            // makeInvisible to every block object in the scene.
            if (this.invisible)
            {
                GUI.DrawTexture(new Rect(Screen.width - height / 6.5f, height / 7f, height / 8f, height / 8f), this.visibleTexture);
                if (GUI.Button(new Rect(Screen.width - height / 6.5f, height / 7f, height / 8f, height / 8f), string.Empty))
                {
                    foreach (block foundBlock in UnityEngine.Object.FindObjectsOfType(typeof(block)))
                    {
                        foundBlock.makeVisible();
                        this.invisible = false;
                    }
                }
            }
            else
            {
                GUI.DrawTexture(new Rect(Screen.width - height / 6.5f, height / 7f, height / 8f, height / 8f), this.invisibleTexture);
                if (GUI.Button(new Rect(Screen.width - height / 6.5f, height / 7f, height / 8f, height / 8f), string.Empty))
                {
                    foreach (block foundBlock in UnityEngine.Object.FindObjectsOfType(typeof(block)))
                    {
                        foundBlock.makeInvisible();
                        this.invisible = true;
                    }
                }
            }
            // When not paused, the four menu textures are still drawn with start and end swapped,
            // so after a resume they slide up out of view. Once their timers pass 1 they rest at
            // -height/8, fully above the screen. No buttons are made here, so nothing can be
            // clicked while the menu leaves.
            Texture2D tex;
            if (this.muted)
            {
                tex = this.buttonTexUnmute;
            }
            else
            {
                tex = this.buttonTexMute;
            }
            GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(0f * (height / 8f) + height / 7f, -height / 8f, this.levelSelectButtonTimer), height / 2f, height / 8f), this.buttonTexLevelSelect);
            GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(1f * (height / 8f) + height / 7f, -height / 8f, this.muteButtonTimer), height / 2f, height / 8f), tex);
            GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(2f * (height / 8f) + height / 7f, -height / 8f, this.resetLevelButtonTimer), height / 2f, height / 8f), this.buttonTexResetLevel);
            GUI.DrawTexture(new Rect(height / 12f, this.bounceEquation(3f * (height / 8f) + height / 7f, -height / 8f, this.resumeButtonTimer), height / 2f, height / 8f), this.buttonTexResume);
        }
    }

    /// <summary>
    /// The level's source. It decides where level select and the next button lead, and whether the
    /// arrow keys work.
    /// </summary>
    public enum levelType
    {
        STORY,
        CUSTOM,
        EDITTEST
    }
}
