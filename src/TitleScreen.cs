/*
 * Runs the title menu. Start finds the GUI pieces, scales them and lays them out, reads the saved
 * level to decide whether Continue is offered, and hides the title, tower text, menu buttons and
 * labels. Update reveals the tower text, then the fading title, then the buttons, and moves three
 * clouds back and forth. It takes the choice from the arrow keys and Fire1, Fire2 or Jump, or from
 * touches when WigoGame.deviceMode is set. Continue loads the saved level, New Game resets it and
 * loads "intro", and Settings opens SettingsMenu. While that menu is open, Update does nothing.
 */
using UnityEngine;

public class TitleScreen : MonoBehaviour 
{
    /// <summary>
    /// checkGameSaved overwrites this in Start, so the inspector value is not used.
    /// </summary>
    public bool hasSavedGame = true;

    //options GameObjects
    GameObject guiOptions;
    GameObject guiTitle;
    //GUITextures
    GUITexture guiTitleS;
    GUITexture guiTowerText;
    GUITexture guiContinue;
    GUITexture guiNewGame;
    GUITexture guiSettings;
    //GUI texts
    GUIText guiContinueTxt;
    GUIText guiNewGameTxt;
    GUIText guiAbout;

    /// <summary>
    /// selected holds the keyboard focus; the touch path neither reads nor changes it.
    /// </summary>
    enum gOpt {goContinue, goNew, goSettings};
    gOpt selected;

    /// <summary>
    /// Color for unselected buttons, taken from New Game's starting color; the selected button is
    /// drawn white.
    /// </summary>
    Color curCol;


    float timePassed;
    float fadeTime;
    float ftime;

    bool showed1;
    bool showed2;
    bool showed3;

    /// <summary>
    /// Sideways cloud offset, in world units.
    /// </summary>
    float cloudMoveX = 0.3f;
    Transform cloud1;
    Transform cloud2;
    Transform cloud3;
    /// <summary>
    /// The clouds' starting x positions. moveSides always places each cloud relative to these, so
    /// the offsets never add up.
    /// </summary>
    float xDefaC1;
    float xDefaC2;
    float xDefaC3;

    Color c;

    /// <summary>
    /// animCnt and changed are shared by all three moveSides calls in a frame, not kept per cloud.
    /// </summary>
    int animCnt = 0;

    bool changed;
	
	void Start () 
    {
        InsideMusic.Instance.Stop();

        checkGameSaved();

        guiOptions = GameObject.Find("GUIOptions");
		guiTitle = GameObject.Find("GUITitle");
        guiTitleS = GameObject.Find("GUIGameTitle").guiTexture;
        guiTowerText = GameObject.Find("GUITowerText").guiTexture;
        guiContinue = GameObject.Find("GUIContinue").guiTexture;
        guiNewGame = GameObject.Find("GUINew").guiTexture;
        guiContinueTxt = GameObject.Find("GUIContinueTxt").guiText;
        guiNewGameTxt = GameObject.Find("GUINewGameTxt").guiText;
        guiSettings = GameObject.Find("GUISettings").guiTexture;
        guiAbout = GameObject.Find("GUIAbout").guiText;


        cloud1 = GameObject.Find("cloud1B").transform;
        cloud2 = GameObject.Find("cloud2B").transform;
        cloud3 = GameObject.Find("cloud3B").transform;

        xDefaC1 = cloud1.position.x;
        xDefaC2 = cloud2.position.x;
        xDefaC3 = cloud3.position.x;


        curCol = guiNewGame.color;

		// The centering and layout below read pixelInset sizes, so they run after resizeGUI.
		resizeGUI();

        guiContinueTxt.fontSize = Utils.ScaledFontSize( guiContinueTxt.fontSize);
        guiNewGameTxt.fontSize = Utils.ScaledFontSize( guiNewGameTxt.fontSize);

        TextItems.txt.setId( -101 );
        guiNewGameTxt.text = TextItems.txt.text;
        TextItems.txt.setId( -102 );
        guiContinueTxt.text = TextItems.txt.text;
        guiAbout.fontSize = Utils.ScaledFontSize( guiAbout.fontSize);


        centerGUI(guiOptions);
        centerGUI(guiTitle);

        float x = guiTitleS.pixelInset.x;
        // Centers the title vertically; its x stays where centerGUI put it.
        float y = Screen.height/2 - guiTitleS.pixelInset.height/2;
        float w = guiTitleS.pixelInset.width;
        float h = guiTitleS.pixelInset.height;
        guiTitleS.pixelInset = new Rect( x , y, w , h);
        guiTitleS.enabled = false;

        c = guiTitleS.color;

        x = guiTowerText.pixelInset.x;
        // Puts the tower text's y at the title's y plus 0.95 of the title's height.
        y = guiTitleS.pixelInset.y + guiTitleS.pixelInset.height * 0.95f;
        w = guiTowerText.pixelInset.width;
        h = guiTowerText.pixelInset.height;
        guiTowerText.pixelInset = new Rect( x , y, w , h);
        guiTowerText.enabled = false;

        if ( hasSavedGame) {
            // With a save, Continue moves left of its centered x by half its width plus an eighth
            // of its height, and New Game moves right by half its own width plus the same gap.
            // Both sit on one row 1.75 button heights up; for a height of 80, y is 80 + 60 = 140.
            x = guiContinue.pixelInset.x 
                    - guiContinue.pixelInset.width/2 
                    - guiContinue.pixelInset.height/8;
            y = guiContinue.pixelInset.height + guiContinue.pixelInset.height * 3/4;
        
            w = guiContinue.pixelInset.width;
            h = guiContinue.pixelInset.height;

            guiContinue.pixelInset = new Rect( x , y, w , h);
            guiContinue.enabled = false;

            x = guiNewGame.pixelInset.x 
                + guiNewGame.pixelInset.width/2 
                + guiContinue.pixelInset.height/8;
            y = guiContinue.pixelInset.y;

            w = guiNewGame.pixelInset.width;
            h = guiNewGame.pixelInset.height;

            guiNewGame.pixelInset = new Rect( x , y, w , h);
            guiNewGame.enabled = false;

            selected = gOpt.goContinue;
        }else {
            // Without a save, New Game keeps its centered x and takes the row Continue would have
            // used.
            guiContinue.enabled = false;

            x = guiNewGame.pixelInset.x;
            y = guiContinue.pixelInset.height + guiContinue.pixelInset.height * 3/4;
        
            w = guiNewGame.pixelInset.width;
            h = guiNewGame.pixelInset.height;

            guiNewGame.pixelInset = new Rect( x , y, w , h);
            guiNewGame.enabled = false;

            selected = gOpt.goNew;
        }


        // Puts each label's pixelOffset at its button's center and makes the label visible only
        // when its button is.
        x = guiContinue.pixelInset.x + guiContinue.pixelInset.width/2;
        y = guiContinue.pixelInset.y + guiContinue.pixelInset.height/2;
        guiContinueTxt.pixelOffset = new Vector2( x, y);
        
        x = guiNewGame.pixelInset.x + guiNewGame.pixelInset.width/2;
        y = guiNewGame.pixelInset.y + guiNewGame.pixelInset.height/2;
        guiNewGameTxt.pixelOffset = new Vector2( x, y);

        guiContinueTxt.enabled = guiContinue.enabled;
        guiNewGameTxt.enabled = guiNewGame.enabled;

        x = Screen.width/2;
        y = Screen.height/10;
        guiAbout.pixelOffset = new Vector2( x, y);


        w = guiSettings.pixelInset.width;
        h = guiSettings.pixelInset.height;
        // Puts Settings in the bottom-left corner, a quarter of its height in from each edge.
        x = y = h/4;
        guiSettings.pixelInset = new Rect( x , y , w , h);
        guiSettings.enabled = false;

	}
	
	void Update () 
    {

        // While settings are open, the timers, clouds, fade and input all stand still.
        if ( SettingsMenu.setMenu.isVisible)
            return;

        timePassed += Time.deltaTime;
        fadeTime += Time.deltaTime;

        Color defaultCol = Color.white;

        moveSides(cloud1, false, xDefaC1);
        moveSides(cloud2, false, xDefaC2);
        moveSides(cloud3, false, xDefaC3);

        // On the rounded timer, the tower text appears at 1.5 s, the title starts fading in at 2.5
        // s, and the buttons appear at 3.5 s.
        if ( Mathf.RoundToInt( timePassed ) == 2 && !showed1) {
            
            guiTowerText.enabled = true;
            
            showed1 = true;

        }

        if ( Mathf.RoundToInt( timePassed ) == 3 && !showed2) {
            fadeTime = 0;
            guiTitleS.enabled = true;

            showed2 = true;
            
        }

        // Does nothing until showed2 is set. When the fade later clears showed2, the rounded timer
        // is already past 3, so the title's trigger does not fire again.
        fadeTitle();

        if ( Mathf.RoundToInt( timePassed ) == 4 && !showed3) {
            
            if ( hasSavedGame) {
                guiContinue.enabled = true;
                guiContinueTxt.enabled = true; 
            }
            guiNewGame.enabled = true;
            guiNewGameTxt.enabled = true;
            guiSettings.enabled = true;
            
            showed3 = true;
        }


        if ( !WigoGame.deviceMode) {
            bool arrowRight = false;
            bool arrowLeft = false;
            bool arrowUp = false;
            bool arrowDown = false;

            // Arrow keys act on release (GetKeyUp), while confirming uses GetButtonDown.
            arrowRight = Input.GetKeyUp(KeyCode.RightArrow);
            arrowLeft = Input.GetKeyUp(KeyCode.LeftArrow);

            arrowUp = Input.GetKeyUp(KeyCode.UpArrow);
            arrowDown = Input.GetKeyUp(KeyCode.DownArrow);

            // With a save, left and right both swap between Continue and New Game. Up or down goes
            // from either of them to Settings, and from Settings always back to Continue. Without
            // a save, only up and down act, swapping New Game and Settings.
            if ( hasSavedGame) {
                if ( arrowRight) {
                    if ( selected == gOpt.goContinue)
                        selected = gOpt.goNew;
                    else if ( selected == gOpt.goNew)
                        selected = gOpt.goContinue;
                }
                if ( arrowLeft) {
                    if ( selected == gOpt.goContinue)
                        selected = gOpt.goNew;
                    else if ( selected == gOpt.goNew)
                        selected = gOpt.goContinue;
                }
                if ( arrowUp || arrowDown) {
                    if ( selected == gOpt.goContinue || selected == gOpt.goNew) {
                        selected = gOpt.goSettings;
                    }
                    else if ( selected == gOpt.goSettings) {
                        selected = gOpt.goContinue;
                    }
                }
            }
            else {
                if ( arrowUp || arrowDown) {
                    if ( selected == gOpt.goNew) {
                        selected = gOpt.goSettings;
                    }
                    else if ( selected == gOpt.goSettings) {
                        selected = gOpt.goNew;
                    }
                }
            }

            // The highlight is redrawn every frame from selected, even before the buttons are
            // shown.
            if ( selected == gOpt.goContinue) {
                guiContinue.color = defaultCol;
                guiNewGame.color = curCol;
                guiSettings.color = curCol;
            } 
            if ( selected == gOpt.goNew) {
                guiNewGame.color = defaultCol;
                guiContinue.color = curCol;
                guiSettings.color = curCol;
            }
            if ( selected == gOpt.goSettings) {
                guiSettings.color = defaultCol;
                guiNewGame.color = curCol;
                guiContinue.color = curCol;
            }


            bool buttonPressed = Input.GetButtonDown("Fire1");
            buttonPressed = buttonPressed || Input.GetButtonDown("Fire2");
            buttonPressed = buttonPressed || Input.GetButtonDown("Jump");

            // The enabled checks stop a choice being made before the buttons appear at 3.5 s.
            if ( buttonPressed ) {
                if ( selected == gOpt.goContinue && guiContinue.enabled)
                    loadGame();
                if ( selected == gOpt.goNew && guiNewGame.enabled)
                    newGame();
                if ( selected == gOpt.goSettings && guiSettings.enabled)
                    settings();
            }

        }

        if (WigoGame.deviceMode) 
        {
            // A touch that begins on a button highlights it. A touch that ends or is canceled over
            // an enabled button activates it. Every touch in the frame is handled, so more than
            // one action can start in the same frame.
            int tCount = Input.touchCount;
            if ( tCount == 0)
                return;
        
            for (int i = 0; i < tCount; i++) {

                Touch touch = Input.GetTouch(i);

                if ( touch.phase == TouchPhase.Began) {

                    if (guiContinue.HitTest(touch.position)) {
                        guiContinue.color = defaultCol;
                        guiNewGame.color = curCol;
                        guiSettings.color = curCol;
                    }
                    if (guiNewGame.HitTest(touch.position)) {
                        guiNewGame.color = defaultCol;
                        guiContinue.color = curCol;
                        guiSettings.color = curCol;
                    }
                    if (guiSettings.HitTest(touch.position)) {
                        guiSettings.color = defaultCol;
                        guiNewGame.color = curCol;
                        guiContinue.color = curCol;
                    }

                }

                if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                	
                    // Continue stays disabled when there is no save, so touching its area never
                    // loads a game.
                    if (guiContinue.HitTest(touch.position) && guiContinue.enabled) {
                        loadGame();
                    }
    			
                    if (guiNewGame.HitTest(touch.position) && guiNewGame.enabled) {
                        newGame();
                    }
    			
                    if (guiSettings.HitTest(touch.position) && guiSettings.enabled) {
                        settings();
                    }

                }
            }

        }
	}

    void checkGameSaved() {

        // A saved level of 0 means there is no game to continue.
        int lvl = WigoGame.getLvl();
        if ( lvl == 0)
            hasSavedGame = false;
        else
            hasSavedGame = true;

    }

    void newGame() {
        WigoGame.backed = false;
        // Resets the saved level under the PlayerPrefs key "lvl"; the intro scene later sets it to
        // 1.
        PlayerPrefs.SetInt("lvl", 0);
        WigoGame.clearTextsXml();
        SoundEffects.Instance.PlayCoin();
        Application.LoadLevel("intro");
    }

    void loadGame() {
        int lvl = WigoGame.getLvl();

        // Levels below 10 are padded with a zero: 3 gives "lvl03" and 12 gives "lvl12".
        string nameLvl = "lvl";
        if ( lvl < 10)
            nameLvl = nameLvl + "0";
        nameLvl = nameLvl + lvl;

        WigoGame.backed = false;
        WigoGame.readTextsXml();
        SoundEffects.Instance.PlayCoin();
        Application.LoadLevel(nameLvl);
    }

    void settings() {
        SettingsMenu.setMenu.show();
        SoundEffects.Instance.PlayCoin();
    }

    void fadeTitle() {

        if (!showed2) 
            return;
        
        // Alpha is ftime / 2, reaching 1 at two seconds. After that, showed2 turns false and the
        // title stays at its last alpha.
        if (fadeTime <= 2)
            ftime = fadeTime;
        else {
            showed2 = false;
        }

        float n = ftime * 255 / 2;
        c.a = n / 255;
        guiTitleS.color = c;

    }

	void resizeGUI() {

		Utils.ResizeGUITexturesInGroup( guiOptions, WigoGame.scrHeight );
        Utils.ResizeGUITexturesInGroup( guiTitle, WigoGame.scrHeight );
	}

	void centerGUI( GameObject _group) {
		
		if ( _group == null )
			return;
		
		// Centers each child GUITexture horizontally, keeping its y and its size.
		GUITexture[] txts = _group.GetComponentsInChildren<GUITexture>();
		
		float x;
		
		foreach (GUITexture t in txts )  {
			x = Screen.width / 2 - t.pixelInset.width/2;
			t.pixelInset = new Rect( x , t.pixelInset.y , t.pixelInset.width , t.pixelInset.height);
		}
	}



    /// <summary>
    /// Every caller passes false for _toRight, so max is -cloudMoveX.
    /// </summary>
    void moveSides( Transform _trans, bool _toRight, float _xDefa ) {

        if ( _trans == null)
            return;

        float max = cloudMoveX;

        if ( !_toRight)
            max *= -1;

        // With cloudMoveX 0.3 and _toRight false, phase 1 puts the cloud at default - 0.3 and phase
        // 2 at default + 0.3. The phases alternate 1, 2, 1 in successive windows.
        if (Time.fixedTime % 0.5f < 0.2f ) {
            if ( animCnt == 1)
                _trans.position = new Vector3( _xDefa + max , _trans.position.y , _trans.position.z );
            if ( animCnt == 2)
                _trans.position = new Vector3( _xDefa - max , _trans.position.y , _trans.position.z );

            // The first call in a window moves the shared counter on and sets changed, so the
            // other clouds in that window don't move it again. animCnt goes from 0 to 1 once, then
            // switches between 1 and 2 in each later window.
            if (!changed) {
                if ( animCnt == 0)
                    animCnt = 1;
                else if ( animCnt == 1)
                    animCnt = 2;
                else 
                    animCnt = 1;
                changed = true;
            }

        } else {
            _trans.position = new Vector3( _xDefa , _trans.position.y , _trans.position.z);
            // Clearing changed here lets the next window move the counter on again.
            changed = false; 
        }

    }


}
