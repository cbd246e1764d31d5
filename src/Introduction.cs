/*
 * Shows three story pages one after another, fading each one in over two seconds, and moves on
 * when Fire1, Fire2 or Jump is pressed. The third press, made while the last page is showing, sets
 * the saved level to 1 and loads "lvl01". Start positions the blinking arrow and the centered
 * text, scales the font, and reads the three texts by id from TextItems. Update counts the presses
 * in step, and fadeText shares the color c, fadeTime and showed2 with it. Each page change resets
 * these three values.
 */
using UnityEngine;

public class Introduction : MonoBehaviour 
{

	GameObject guiObj;
	
	GUIText story;
    GUITexture arrow;

    string story1;
    string story2;
    string story3;

    int step;

    float timePassed;

    float fadeTime;
    float ftime;

    bool showed2;

    Color c;

	
	void Start () 
	{
		story = GameObject.Find("GUIStory").guiText;
		arrow = GameObject.Find("GUIArrow").guiTexture;
        guiObj = GameObject.Find("GUI");

		Utils.ResizeGUITexturesInGroup( guiObj, WigoGame.scrHeight );
        // Centers the arrow horizontally and puts its vertical center at one sixteenth of the
        // screen height.
        float arrowX = Screen.width / 2 - arrow.pixelInset.width/2f;
        float arrowY = Screen.height / 16 - arrow.pixelInset.height/2f;
        float w = arrow.pixelInset.width;
        float h = arrow.pixelInset.height;
        arrow.pixelInset = new Rect( arrowX, arrowY, w, h );

        story.fontSize = Utils.ScaledFontSize(story.fontSize);

        // Keeps the text's own RGB, so the fades only ever change alpha.
        c = story.color; 

        TextItems.txt.setId( -31 );
        story1 = TextItems.txt.text;
        TextItems.txt.setId( -32 );
        story2 = TextItems.txt.text;
        TextItems.txt.setId( -33 );
        story3 = TextItems.txt.text;

        story.text = story1;
        story.pixelOffset = new Vector2( Screen.width / 2, Screen.height / 2 );

        // Setting showed2 makes fadeText fade in the first page too; fadeTime starts at its
        // default of zero.
        showed2 = true;
	}

	void Update () 
	{
        timePassed += Time.deltaTime;
        fadeTime += Time.deltaTime;

        Utils.Blink( arrow, true, true );

		bool buttonPressed = Input.GetButtonDown("Fire1");
		buttonPressed = buttonPressed || Input.GetButtonDown("Fire2");
		buttonPressed = buttonPressed || Input.GetButtonDown("Jump");

        // Runs before the press check, so the fade goes on in frames with no press.
        fadeText();


        if ( !buttonPressed)
            return;

        // A press advances step only once, at the end, so it runs just one of these branches. A
        // page change zeroes alpha and fadeTime, so the new text starts invisible and fades in
        // again.
        if ( step == 0 ) {
            fadeTime = 0;
            showed2 = true;
            c.a = 0;
            story.color = c;

            story.text = story2;
        }
        if ( step == 1 ) {
            fadeTime = 0;
            showed2 = true;
            c.a = 0;
            story.color = c;
            
            story.text = story3;
        }
        if ( step == 2 ) {
            WigoGame.setLvl(1);
            Application.LoadLevel("lvl01");
        }

        step++;
        SoundEffects.Instance.PlayCoin();
	}


    void fadeText() {

        if (!showed2) 
            return;
        
        // The 255 factors cancel, so alpha is ftime / 2: 0.5 at one second and 1 at two seconds.
        // On the first frame past two seconds, ftime keeps its previous value, that alpha is
        // written once more, and showed2 turns false, which stops further writes.
        if (fadeTime <= 2)
            ftime = fadeTime;
        else {
            showed2 = false;
        }

        float n = ftime * 255 / 2;
        c.a = n / 255;
        story.color = c;

    }
}
