/*
 * Runs the in-level interface: world-space buttons picked by raycast, sliding option, confirm and
 * level-complete panels, tutorial prompts, and an immediate-mode GUI path in OnPoopy. Both paths
 * read levelDataScript.numBlocks and won, and call snakeControllerScript.retractSnake and
 * buildWallMeshScript.setVisible. Scene changes work by writing PlayerPrefs keys such as
 * levelMode, levelString, levelNumber, menuLocation and tutorialState just before
 * Application.LoadLevel, and Start reads some of them back on the next load. The four button
 * timers are shared: OnPoopy resets them to start a staggered slide, and Update advances them.
 */
using UnityEngine;

public class levelGUI : MonoBehaviour {
		
    public GameObject       optionsButton;
    public GameObject       visibilityButton;
    public GameObject[]     snakeButtons;
    public GameObject       cam;
    public levelData        levelDataScript;
    public snakeController  snakeControllerScript;
    public audioController  audioControllerScript;
    public buildWallMesh    buildWallMeshScript;
    public levelList        levelListScript;
    public Font             guiFont;
    public Texture2D[]      tileImages;
    public Texture2D        nextButtonTexture;
    public Texture2D        invisibleTexture;
    public Texture2D        visibleTexture;
    public Texture2D        optionsTexture;
    public Texture2D        buttonTexLevelSelect;
    public Texture2D        buttonTexMute;
    public Texture2D        buttonTexResetLevel;
    public Texture2D        buttonTexResume;
    public Texture2D        buttonTexUnmute;
    public Texture2D        buttonTexEditLevel;
    public Texture2D        levelCompleteTexture;
    public bool             demoMode;

    private bool            invisible;
    private bool            winVisibilitySwitch;
    private bool            optionMenuVisible;
    private bool            areYouSureMenuVisible;
    /// <summary>
    /// These timers feed bounceEquation as its t for the four pause rows. They start at 10, well
    /// past 1, so the rows sit at their final place and Update's advance loop stays off until
    /// OnPoopy resets them.
    /// </summary>
    private float           levelSelectButtonTimer = 10f;
    private float           muteButtonTimer = 10f;
    private float           resetLevelButtonTimer = 10f;
    private float           resumeButtonTimer = 10f;
    public GameObject       muteText;
    public GameObject       invisibleButtonObject;
    public GameObject       optionMenuObject;
    public GameObject       areYouSureMenuObject;
    public GameObject       levelCompleteObject;
    public GameObject       levelCompleteText;
    /// <summary>
    /// Number of snakes present, counted in the last Update. It builds menu locations such as
    /// "3snakes".
    /// </summary>
    private int             numSnakes;
    private bool            usingController;
    /// <summary>
    /// Holds the object hit at mouse down. A release only acts when it lands on this same object,
    /// so dragging off a button cancels it.
    /// </summary>
    private GameObject      buttonBeingPressed;

    public GameObject       tutorialTextObject;
    public GameObject       tutorialFaderObject;
    public GameObject       tutorialButtonObject;
    public GameObject       tutorialFlashingArrowObject;
    /// <summary>
    /// Stays -1 outside the tutorial; Start loads the stored step when levelMode is TUTORIAL.
    /// Options, visibility and Escape only respond at -1, 3 or 6, the steps that also hide the
    /// fader.
    /// </summary>
    public int              tutorialState = -1;

	/// <summary>
	/// Eases from startPos to endPos with t to the fourth power: slow start, fast finish. Negative
	/// t holds at startPos, which gives rows their staggered delay. Mathf.Lerp clamps t, so t of 1
	/// or more gives endPos. Example: t=0.5 uses a fraction of 0.0625, so start -100 and end 114
	/// gives about -86.6.
	/// </summary>
	private float bounceEquation (float startPos, float endPos, float t) {
		if (t < 0f) return startPos;
		return Mathf.Lerp(startPos, endPos, t*t*t*t);
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so any of the ten entries can be returned
	/// and the index never runs past the array.
	/// </summary>
	string getRandomCongrats() {
		string[] randomCongrats = {	"Great job, friend!",
									"Way to go, champ!",
									"You did it!",
									"You won!",
									"Great snaking,\nbuckaroo!",
									"Your parents\nshould be proud!",
									"You've got skills!",
									"You're the snake\nmaster!",
									"What a pro!",
									"You did pretty well."};
									
		return randomCongrats[Random.Range(0,randomCongrats.Length)];
	}
	
    /// <summary>
    /// Immediate-mode drawing that sizes everything from Screen.height. It shows either the win
    /// panel with a next button or the snake length column, then the options and visibility
    /// buttons, then the pause menu when paused. It strips button backgrounds so the textures drawn
    /// over the same rects are the only visible art.
    /// </summary>
    void OnPoopy() {
        float guiScale = Screen.height;
		GUI.skin.label.font = guiFont;
        GUI.skin.label.alignment = TextAnchor.MiddleLeft;
        GUI.skin.label.fontSize = (int)(guiScale / 20);
        GUI.skin.button.normal.background = null;
        GUI.skin.button.hover.background = null;
        GUI.skin.button.active.background = null;
		// Shadows the numSnakes field. It counts drawn rows so present snakes stack with no gaps
		// for missing ones.
		int numSnakes = 0;
		
		// Tile edge as a fraction of screen height. At 800 px high each tile is 56 px.
		float tileSize = 0.07f;
		if (levelDataScript.won) {
			GUI.DrawTexture(new Rect(Screen.width / 2 - guiScale/3, Screen.height / 2 - guiScale/2.25f, guiScale/1.5f, guiScale/1.5f), levelCompleteTexture);
            if (levelDataScript.currentLevelMode == levelData.levelMode.STORY)
            {
                if (GUI.Button(new Rect(Screen.width / 2 - guiScale / 6, Screen.height / 2 + guiScale / 12, guiScale / 3, guiScale / 6), nextButtonTexture))
                {
                    // Stays -1 if no entry matches. The loop does not break, so on duplicate
                    // entries the last match wins.
                    int curLevelNum = -1;

                    for (int i = 0; i < levelListScript.levelStrings.Length; i++)
                    {
                        // Compares against each level string from index 145 onward, so every entry
                        // must be at least that long.
                        if (levelDataScript.levelName == levelListScript.levelStrings[i].Substring(145))
                        {
                            curLevelNum = i;

                        }

                    }

                    // A match on the final entry returns to level select instead of advancing.
                    if (curLevelNum == levelListScript.levelStrings.Length - 1)
                    {
                        Application.LoadLevel("levelSelect");
                        PlayerPrefs.Save();
                    }
                    else if (curLevelNum != -1)
                    {
                        // In demo mode, reaching certain level indices shows a promo scene, and
                        // the return skips loading the next level.
                        if (demoMode)
                        {
                            if (curLevelNum == 3)
                            {
                                Application.LoadLevel("demoPromo1");
                                return;
                            }
                            else if (curLevelNum == 13)
                            {
                                Application.LoadLevel("demoPromo2");
                                return;
                            }
                            else if (curLevelNum == 23)
                            {
                                Application.LoadLevel("demoPromo3");
                                return;
                            }
                            else if (curLevelNum == 38)
                            {
                                Application.LoadLevel("demoPromo4");
                                return;
                            }
                        }
                        // The next level's data comes from levels.getLevelData at index
                        // curLevelNum + 1, and the mode is forced to STORY for the title scene.
                        PlayerPrefs.SetString("levelString", levels.getLevelData(curLevelNum + 1));
                        PlayerPrefs.SetString("levelMode", "STORY");
                        Application.LoadLevel("levelTitle");
                        PlayerPrefs.Save();
                    }
                }
            }
		}
		else {
			// Five snake slots. An entry below zero is skipped, so it takes no row.
			for (int i = 0; i < 5; i++) {
				if (levelDataScript.numBlocks[i] >= 0) {
					// Row y is half a tile plus 1.1 tiles per earlier row. At 800 px: 28, then
					// 89.6, then 151.2.
					Rect tempRect = new Rect(guiScale*(tileSize/2), guiScale*(tileSize/2) + tileSize*1.1f*guiScale*numSnakes, guiScale*tileSize, guiScale*tileSize);
					GUI.DrawTexture(tempRect, tileImages[i]);
					if (GUI.Button(tempRect, "")){
						snakeControllerScript.retractSnake(i);
					}
					Rect textRect = new Rect(guiScale*tileSize*1.75f, guiScale*(tileSize/2) + tileSize*1.1f*guiScale*numSnakes, guiScale*tileSize, guiScale*tileSize);
					// The second label sits a little up and left of the first. Drawing gray first
					// and then white leaves the gray showing as a drop shadow.
					Rect textRect2 = new Rect(guiScale*tileSize*1.72f, guiScale*(tileSize/2.18f) + tileSize*1.1f*guiScale*numSnakes, guiScale*tileSize, guiScale*tileSize);
					GUI.skin.label.normal.textColor = new Color(0.4f,0.4f,0.4f);
					GUI.Label(textRect, levelDataScript.numBlocks[i].ToString());
					GUI.skin.label.normal.textColor = new Color(1.0f,1.0f,1.0f);
					GUI.Label(textRect2, levelDataScript.numBlocks[i].ToString());
					numSnakes++;
				}
			}
		}
		
        // Both branches put the options button in the same place. Only the eye texture and the
        // setVisible argument flip, so the icon offers the opposite of the current wall state.
        if (buildWallMeshScript.invisible) {
            GUI.DrawTexture(new Rect(Screen.width - guiScale / 6.5f, guiScale / 30, guiScale / 8, guiScale / 8), optionsTexture);
            if (GUI.Button(new Rect(Screen.width - guiScale / 6.5f, guiScale / 30, guiScale / 8, guiScale / 8), "")) {
                snakeControllerScript.paused = true;
                // Opening the menu staggers the rows. Level select waits 0.5/2.2 ≈ 0.23 s before
                // moving, mute waits about 0.11 s, reset starts at once, and resume starts a
                // quarter of the way along.
                levelSelectButtonTimer = -1f * 0.5f;
                muteButtonTimer = -1f * 0.25f;
                resetLevelButtonTimer = -1f * 0.0f;
                resumeButtonTimer = 1f * 0.25f;
            }

            GUI.DrawTexture(new Rect(Screen.width - guiScale / 6.5f, guiScale / 7f, guiScale / 8, guiScale / 8), visibleTexture);
            if (GUI.Button(new Rect(Screen.width - guiScale / 6.5f, guiScale / 7f, guiScale / 8, guiScale / 8), "")) {
                buildWallMeshScript.setVisible(true);
            }
        } else {
            GUI.DrawTexture(new Rect(Screen.width - guiScale / 6.5f, guiScale / 30, guiScale / 8, guiScale / 8), optionsTexture);
            if (GUI.Button(new Rect(Screen.width - guiScale / 6.5f, guiScale / 30, guiScale / 8, guiScale / 8), "")) {
                snakeControllerScript.paused = true;
                levelSelectButtonTimer = -1f * 0.5f;
                muteButtonTimer = -1f * 0.25f;
                resetLevelButtonTimer = -1f * 0.0f;
                resumeButtonTimer = 1f * 0.25f;
            }

            GUI.DrawTexture(new Rect(Screen.width - guiScale / 6.5f, guiScale / 7f, guiScale / 8, guiScale / 8), invisibleTexture);
            if (GUI.Button(new Rect(Screen.width - guiScale / 6.5f, guiScale / 7f, guiScale / 8, guiScale / 8), "")) {
                buildWallMeshScript.setVisible(false);
            }
        }

        if (snakeControllerScript.paused) {
			// Row k ends at y = k·guiScale/8 + guiScale/7 and starts one row height above the
			// screen. At 800 px the rows land at about 114, 214, 314 and 414.
			if (GUI.Button(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 0 * (1 * (guiScale / 8)) + guiScale / 7, levelSelectButtonTimer), guiScale / 2, 1 * (guiScale / 8)), "")) {
				// Where level select leads depends on levelMode. A mode that is none of these
				// three does nothing.
				if (levelDataScript.currentLevelMode == levelData.levelMode.STORY) {
					Application.LoadLevel("levelSelect");
					PlayerPrefs.Save();
				}
				else if (levelDataScript.currentLevelMode == levelData.levelMode.CUSTOM) {
					Application.LoadLevel("customLevelSelect");
					PlayerPrefs.Save();
				}
				else if (levelDataScript.currentLevelMode == levelData.levelMode.EDITOR) {
					Application.LoadLevel("buildLevel");
					PlayerPrefs.Save();
				}
            }
			if (GUI.Button(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 1 * (1 * (guiScale / 8)) + guiScale / 7, muteButtonTimer), guiScale / 2, 1 * (guiScale / 8)), "")) {
                audioControllerScript.toggleMute();
            }
			
			if (GUI.Button(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 2 * (1 * (guiScale / 8)) + guiScale / 7, resetLevelButtonTimer), guiScale / 2, 1 * (guiScale / 8)), "")) {
				// Reloads the current scene by index, which restarts the level.
				Application.LoadLevel(Application.loadedLevel);
			}
			// Resume unpauses the game. The new timer values only take effect once the menu is
			// shown again.
			if (GUI.Button(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 3 * (1 * (guiScale / 8)) + guiScale / 7, resumeButtonTimer), guiScale / 2, 1 * (guiScale / 8)), "")) {
                snakeControllerScript.paused = false;
                levelSelectButtonTimer = 1f * 0.25f;
                muteButtonTimer = 0;
                resetLevelButtonTimer = -1f * 0.25f;
                resumeButtonTimer = -1f * 0.5f;
            }

            // Textures are drawn after the buttons with identical rects, so the art covers the
            // invisible hit areas. Editor mode shows the edit-level art on the first row.
            if (levelDataScript.currentLevelMode == levelData.levelMode.STORY || levelDataScript.currentLevelMode == levelData.levelMode.CUSTOM) {
                GUI.DrawTexture(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 0 * (1 * (guiScale / 8)) + guiScale / 7, levelSelectButtonTimer), guiScale / 2, 1 * (guiScale / 8)), buttonTexLevelSelect);
            }
            else if (levelDataScript.currentLevelMode == levelData.levelMode.EDITOR) {
                GUI.DrawTexture(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 0 * (1 * (guiScale / 8)) + guiScale / 7, levelSelectButtonTimer), guiScale / 2, 1 * (guiScale / 8)), buttonTexEditLevel);
            }

            // The label shows the action a press would perform: unmute while muted, mute
            // otherwise.
            Texture2D muteButtonTexture = null;
			if (audioControllerScript.muted) {
				muteButtonTexture = buttonTexUnmute;
			}
			else {
				muteButtonTexture = buttonTexMute;
			}
			GUI.DrawTexture(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 1 * (1 * (guiScale / 8)) + guiScale / 7, muteButtonTimer), guiScale / 2, 1 * (guiScale / 8)), muteButtonTexture);
			
			GUI.DrawTexture(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 2 * (1 * (guiScale / 8)) + guiScale / 7, resetLevelButtonTimer), guiScale / 2, 1 * (guiScale / 8)), buttonTexResetLevel);
			GUI.DrawTexture(new Rect(guiScale / 12, bounceEquation(-guiScale / 8, 3 * (1 * (guiScale / 8)) + guiScale / 7, resumeButtonTimer), guiScale / 2, 1 * (guiScale / 8)), buttonTexResume);

		}
    }

    // Use this for initialization
    void Start () {
		
		// Writes a default of 0 on first run so the key exists afterward. Otherwise
		// usingController keeps its stored value.
		if (PlayerPrefs.HasKey("usingController")) {
			usingController = (PlayerPrefs.GetInt("usingController") == 1);
		}
		else {
			PlayerPrefs.SetInt("usingController", 0);
		}
		
		// A congratulation is picked once per scene load, not each time the level is won.
		levelCompleteText.GetComponent<TextMesh>().text = getRandomCongrats();

        if (audioControllerScript.muted) {
            // The mute label is set from the current state here. The mute button handler keeps it
            // in sync afterward.
            muteText.GetComponent<TextMesh>().text = "UNMUTE";
        }
        else {
            muteText.GetComponent<TextMesh>().text = "MUTE";
        }
		
        if (PlayerPrefs.GetString("levelMode") == "TUTORIAL") {
			
			// In the tutorial, the level-complete panel keeps only its tutorial button and
			// continue text, and every other child is disabled.
			foreach (Transform t in levelCompleteObject.transform)
			{
				if (t.name == "tutorialButton" || t.name == "tutorialContinueText") {
					t.gameObject.SetActive(true);
				}
				else {
					t.gameObject.SetActive(false);
				}
			}
			
            // The step survives scene reloads through PlayerPrefs. A first tutorial run starts at
            // step 0 and stores it.
            if (PlayerPrefs.HasKey("tutorialState")) {
                tutorialState = PlayerPrefs.GetInt("tutorialState");
            }
            else {
                PlayerPrefs.SetInt("tutorialState", 0);
                tutorialState = 0;
            }
        }
        else {
            tutorialState = -1;
        }
	}

    // Update is called once per frame
    void Update() {
        //BUTTON STUFF
        if (levelSelectButtonTimer < 10f) {
            // All four timers advance at the same rate, so the offsets set in OnPoopy stay fixed.
            // At 2.2 per second, a row starting at 0 finishes in about 0.45 s.
            float slideSpeed = 2.2f;
            levelSelectButtonTimer += Time.deltaTime * slideSpeed;
            muteButtonTimer += Time.deltaTime * slideSpeed;
            resetLevelButtonTimer += Time.deltaTime * slideSpeed;
            resumeButtonTimer += Time.deltaTime * slideSpeed;
        }

        // Escape toggles the options menu only at the allowed tutorial steps, and never while the
        // confirm dialog is open.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (tutorialState == -1 || tutorialState == 3 || tutorialState == 6) {
                if (!areYouSureMenuVisible) {
                    optionMenuVisible = !optionMenuVisible;
                }
            }
        }

        // A smaller scale than OnPoopy's: one unit is a twelfth of the screen height, used as the
        // margin from the corners.
        float guiScale = Screen.height / 12f;
        // Depth 10 from the camera places the button one margin in from the top-right corner. The
        // visibility button hangs 1.15 world units below it.
        optionsButton.transform.position = cam.camera.ScreenToWorldPoint(new Vector3(Screen.width - guiScale, Screen.height - guiScale, 10f));
        visibilityButton.transform.position = optionsButton.transform.position - Vector3.up * 1.15f;
        int i = 0;
        // Present snakes are stacked 1.15 units apart in slot order. An absent slot's button is
        // neither moved nor relabeled.
        for (int j = 0; j < 5; j++) {
            if (levelDataScript.numBlocks[j] >= 0) {
                snakeButtons[j].transform.position = cam.camera.ScreenToWorldPoint(new Vector3(guiScale, Screen.height - guiScale, 10f)) - Vector3.up * i * 1.15f;
                snakeButtons[j].transform.GetChild(0).GetComponent<TextMesh>().text = levelDataScript.numBlocks[j].ToString();
                i++;
            }
        }
        numSnakes = i;

        RaycastHit hit;
        Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
        // The mask limits the raycast to layer 11 within 50 units, so only objects on that layer
        // count as buttons.
        int layerMask = 1 << 11;
        // Cleared every frame and set only while the pointer is over a button, which tells the
        // snake controller the pointer is on the interface.
        snakeControllerScript.guiHover = false;
        if (Physics.Raycast(ray, out hit, 50f, layerMask)) {
            snakeControllerScript.guiHover = true;
            if (Input.GetMouseButtonDown(0)) {
                buttonBeingPressed = hit.transform.gameObject;
                if (hit.transform.GetComponent<genericButton>()) {
                    hit.transform.GetComponent<genericButton>().overlay.renderer.enabled = true;
                }
            }
            // Each action fires on release, and only if the released object is the one pressed. It
            // is chosen by the hit object's name.
            if (Input.GetMouseButtonUp(0) && buttonBeingPressed == hit.transform.gameObject) {
                if (hit.transform.name == "snakeButton1") {
                    // Snake buttons 1 to 5 map to retract indices 0 to 4. They are ignored after a
                    // win or while either menu is up.
                    if (!levelDataScript.won && !optionMenuVisible && !areYouSureMenuVisible) {
                        snakeControllerScript.retractSnake(0);
                    }
                }
                else if (hit.transform.name == "snakeButton2") {
                    if (!levelDataScript.won && !optionMenuVisible && !areYouSureMenuVisible) {
                        snakeControllerScript.retractSnake(1);
                    }
                }
                else if (hit.transform.name == "snakeButton3") {
                    if (!levelDataScript.won && !optionMenuVisible && !areYouSureMenuVisible) {
                        snakeControllerScript.retractSnake(2);
                    }
                }
                else if (hit.transform.name == "snakeButton4") {
                    if (!levelDataScript.won && !optionMenuVisible && !areYouSureMenuVisible) {
                        snakeControllerScript.retractSnake(3);
                    }
                }
                else if (hit.transform.name == "snakeButton5") {
                    if (!levelDataScript.won && !optionMenuVisible && !areYouSureMenuVisible) {
                        snakeControllerScript.retractSnake(4);
                    }
                }
                else if (hit.transform.name == "optionsButton") {
                    if (tutorialState == -1 || tutorialState == 3 || tutorialState == 6) {
                        if (!areYouSureMenuVisible) {
                            optionMenuVisible = !optionMenuVisible;
                        }
                    }
                }
                else if (hit.transform.name == "visibilityButton") {
                    if (tutorialState == -1 || tutorialState == 3 || tutorialState == 6) {
                        // The button texture and the wall state are flipped together, so the icon
                        // always shows the state the next press would switch to.
                        if (buildWallMeshScript.invisible) {
                            invisibleButtonObject.renderer.material.mainTexture = invisibleTexture;
                            buildWallMeshScript.setVisible(true);
                        }
                        else {
                            invisibleButtonObject.renderer.material.mainTexture = visibleTexture;
                            buildWallMeshScript.setVisible(false);
                        }
                    }

                }
                else if (hit.transform.name == "resetButton") {
                    // Reset loads the gameLevel scene, and levelString still holds the current
                    // level.
                    PlayerPrefs.Save();
                    Application.LoadLevel("gameLevel");
                }
                else if (hit.transform.name == "muteButton") {
                    // The label is flipped before toggleMute, matching the state the toggle is
                    // about to produce.
                    if (audioControllerScript.muted) {
                        muteText.GetComponent<TextMesh>().text = "MUTE";
                    }
                    else {
                        muteText.GetComponent<TextMesh>().text = "UNMUTE";
                    }
                    audioControllerScript.toggleMute();
                }
                else if (hit.transform.name == "resumeButton") {
                    optionMenuVisible = false;
                }
                else if (hit.transform.name == "levelSelectButton") {
                    // Outside the editor, leaving goes through the confirm dialog. The editor
                    // returns to buildLevel directly.
                    if (PlayerPrefs.GetString("levelMode") != "EDITOR") {
                        optionMenuVisible = false;
                        areYouSureMenuVisible = true;
                    }
                    else {
                        Application.LoadLevel("buildLevel");
                    }

                }
                else if (hit.transform.name == "yesButton") {
                    // Confirming leaves for the menu, with menuLocation set from the snake count,
                    // for example "2snakes".
                    PlayerPrefs.SetString("menuLocation", numSnakes.ToString() + "snakes");
                    PlayerPrefs.Save();
                    Application.LoadLevel("newMenu");
                }
                else if (hit.transform.name == "noButton") {
                    optionMenuVisible = true;
                    areYouSureMenuVisible = false;
                }
                else if (hit.transform.name == "nextButton") {
                    // Custom levels return to the custom menu, and the editor returns to
                    // buildLevel. Story levels read levelNumber to pick what comes next.
                    if (PlayerPrefs.GetString("levelMode") == "CUSTOM") {
						PlayerPrefs.SetString("menuLocation", "customSnakes");
						PlayerPrefs.Save();
						Application.LoadLevel("newMenu");
					}
                    else if (PlayerPrefs.GetString("levelMode") != "EDITOR") {
						int curLevelNum = PlayerPrefs.GetInt("levelNumber");
						// IndexOf gives -1 when absent, so promo is 0 for a normal level. Level 13
						// is at index 1, so promo is 2 and "demoPromo2" loads.
						int promo = System.Array.IndexOf(new int[] {3, 13, 23, 38}, curLevelNum) + 1;
						if (demoMode && promo > 0) {
							Application.LoadLevel("demoPromo" + promo);
						}
                        else if (curLevelNum != 9 && curLevelNum != 19 && curLevelNum != 29 && curLevelNum != 34 && curLevelNum != 49) {
							PlayerPrefs.SetInt("levelNumber", curLevelNum + 1);
							PlayerPrefs.SetString("levelString", levels.getLevelData(curLevelNum + 1));
							PlayerPrefs.SetString("levelMode", "STORY");
                            PlayerPrefs.SetInt("currentLevelNum", curLevelNum + 1);
							PlayerPrefs.Save();
							Application.LoadLevel("levelTitle");
						}
						else {
							PlayerPrefs.SetString("menuLocation", numSnakes.ToString() + "snakes");
							PlayerPrefs.Save();
							Application.LoadLevel("newMenu");
						}
					}
					else {
						Application.LoadLevel("buildLevel");
					}
                }
				else if (hit.transform.name == "levelSelectDirectButton") {
					if (PlayerPrefs.GetString("levelMode") == "STORY") {
						PlayerPrefs.SetString("menuLocation", numSnakes.ToString() + "snakes");
						PlayerPrefs.Save();
						Application.LoadLevel("newMenu");
					}
					else if (PlayerPrefs.GetString("levelMode") == "EDITOR") {
						// In the editor this reloads the current scene.
						Application.LoadLevel(Application.loadedLevel);
					}
					else if (PlayerPrefs.GetString("levelMode") == "CUSTOM") {
						PlayerPrefs.SetString("menuLocation", "customSnakes");
						PlayerPrefs.Save();
						Application.LoadLevel("newMenu");
					}
                    else if (PlayerPrefs.GetString("levelMode") == "TUTORIAL") {
                        PlayerPrefs.SetString("menuLocation", "main");
                        PlayerPrefs.Save();
                        Application.LoadLevel("newMenu");
                    }
				}
                else if (hit.transform.name == "tutorialContinueButton") {
                    // Advances the on-screen prompt without saving it, so a reload restores the
                    // stored step.
                    tutorialState++;
                }
                else if (hit.transform.name == "tutorialButton") {
                    // Step 6 ends the tutorial. Any other step stores step+1 with a fixed level
                    // string and reloads, so Start picks up the new step.
                    if (tutorialState == 6) {
                        Application.LoadLevel("tutorialComplete");
                    }
                    else {
                        tutorialState++;
                        PlayerPrefs.SetInt("tutorialState", tutorialState);
                        PlayerPrefs.SetString("levelMode", "TUTORIAL");
                        PlayerPrefs.SetString("levelString", "AAAAAAAAAAAAAAAAAAAAAAAAAAAHAAAAAAAAAAAAAAAAAAAAAAABBBAABBBAABBBAAAAAAAAAAAAACAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA100003250006-1-1-1-1TUTORIAL");
                        Application.LoadLevel(Application.loadedLevel);
                    }

                }
            }
        }


        if (optionMenuVisible) {
            // Each menu eases toward its target by a fraction of deltaTime·12 per frame, about 0.2
            // at 60 fps. The options menu drops to y=-10 while the confirm dialog is shown, and
            // rises to y=10 when neither menu is open.
            optionMenuObject.transform.position = Vector3.Lerp(optionMenuObject.transform.position, Vector3.zero, Time.deltaTime * 12f);
        }
        else if (areYouSureMenuVisible) {
            optionMenuObject.transform.position = Vector3.Lerp(optionMenuObject.transform.position, new Vector3(0, -10, 0), Time.deltaTime * 12f);
        }
        else {
            optionMenuObject.transform.position = Vector3.Lerp(optionMenuObject.transform.position, new Vector3(0, 10, 0), Time.deltaTime * 12f);
        }

        if (areYouSureMenuVisible) {
            areYouSureMenuObject.transform.position = Vector3.Lerp(areYouSureMenuObject.transform.position, Vector3.zero, Time.deltaTime * 12f);
        }
        else {
            areYouSureMenuObject.transform.position = Vector3.Lerp(areYouSureMenuObject.transform.position, new Vector3(0, 10, 0), Time.deltaTime * 12f);
        }

        if (levelDataScript.won) {
            levelCompleteObject.transform.position = Vector3.Lerp(levelCompleteObject.transform.position, Vector3.zero, Time.deltaTime * 12f);
            // Once the level is won, both menus are forced shut every frame, so they cannot cover
            // the level-complete panel.
            optionMenuVisible = false;
            areYouSureMenuVisible = false;
        }
        else {
            levelCompleteObject.transform.position = Vector3.Lerp(levelCompleteObject.transform.position, new Vector3(0, 10f, 0), Time.deltaTime * 12f);
        }
        //Tutorial stuff
		
		if (tutorialState == -1) {
			// Steps 3 and 6, and any value outside 0 to 5, clear the text and arrow. This leaves
			// the player free to play.
			tutorialTextObject.GetComponent<TextMesh>().text = "";
            tutorialFlashingArrowObject.SetActive(false);
		}
		else if (tutorialState == 0) {
			tutorialTextObject.GetComponent<TextMesh>().text = "Click and drag the snake head in any direction\ntowards its colored target block";
            tutorialFlashingArrowObject.SetActive(false);
		}
        else if (tutorialState == 1) {
            tutorialTextObject.GetComponent<TextMesh>().text = "Each snake can only be a certain length,\nas written next to its icon";
            tutorialFlashingArrowObject.SetActive(true);
            float arrowScale = Screen.height / 12f;
            // The arrow sits just right of the first snake row. The Vector3.up term is multiplied
            // by 0 and does not move it.
            tutorialFlashingArrowObject.transform.position = cam.camera.ScreenToWorldPoint(new Vector3(arrowScale * 1.96f, Screen.height - arrowScale * 2.1f, 10f)) - Vector3.up * 0 * 1.15f;
        }
		else if (tutorialState == 2) {
			tutorialTextObject.GetComponent<TextMesh>().text = "If you make a mistake, press backspace, or press\nthe colored icons on the left";
            tutorialFlashingArrowObject.SetActive(true);
            float arrowScale = Screen.height / 12f;
            // This step points the arrow at the first snake icon itself.
            tutorialFlashingArrowObject.transform.position = cam.camera.ScreenToWorldPoint(new Vector3(arrowScale * 1f, Screen.height - arrowScale * 2.5f, 10f)) - Vector3.up * 0 * 1.15f;
        }
		else if (tutorialState == 3) {
			tutorialTextObject.GetComponent<TextMesh>().text = "";
            tutorialFlashingArrowObject.SetActive(false);
        }
		else if (tutorialState == 4) {
			tutorialTextObject.GetComponent<TextMesh>().text = "To rotate the camera use the arrow keys,\nor click and drag on the screen";
            tutorialFlashingArrowObject.SetActive(false);
        }
		else if (tutorialState == 5) {
			tutorialTextObject.GetComponent<TextMesh>().text = "Press the eye button to toggle see-through walls";
            tutorialFlashingArrowObject.SetActive(true);
            float arrowScale = Screen.height / 12f;
            // The arrow sits below the visibility button on the right edge.
            tutorialFlashingArrowObject.transform.position = cam.camera.ScreenToWorldPoint(new Vector3(Screen.width - arrowScale*1f, Screen.height - arrowScale*3.8f, 10f)) - Vector3.up * 0 * 1.15f;
        }
		else {
			tutorialTextObject.GetComponent<TextMesh>().text = "";
            tutorialFlashingArrowObject.SetActive(false);
        }
		
		//Lerp background image
		if (tutorialState == 0 || tutorialState == 1 || tutorialState == 2 || tutorialState == 4 || tutorialState == 5) {
			// Steps that show a prompt fade the backdrop to 60% black and show the tutorial
			// button. The other steps fade it out and hide the button, at a rate of deltaTime·8.
			tutorialFaderObject.renderer.material.color = Color.Lerp(tutorialFaderObject.renderer.material.color, new Color(0f,0f,0f,0.6f), Time.deltaTime*8f);
			tutorialButtonObject.SetActive(true);
		}
		else {
			tutorialFaderObject.renderer.material.color = Color.Lerp(tutorialFaderObject.renderer.material.color, new Color(0f,0f,0f,0f), Time.deltaTime*8f);
			tutorialButtonObject.SetActive(false);
		}
    }
}
