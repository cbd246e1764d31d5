/*
 * Sets up a level scene. Awake copies currentLvl into WigoGame.puzLvl. Start shows the level's
 * name through TitleText, then starts or stops the inside music. If WigoGame.backed is set, it
 * also moves the player next to the exit they came back through and makes them face east.
 */
using UnityEngine;

public class Scene1 : MonoBehaviour 
{
	
	public int currentLvl;

	public string lvlNamev = string.Empty;

    void Awake() {
        WigoGame.puzLvl = currentLvl;   
    }


	void Start () 
	{

        setLvlName();


        TitleText.title.showText( 5, lvlNamev);

        playMusic();

        checkBacked();

	}

    void setLvlName() {

        // Level name ids count down from -200; for example, level 3 reads id -203.
        int id = -200;
        id -= currentLvl;
        TextItems.txt.setId( id );
        lvlNamev = TextItems.txt.text;

    }

    void playMusic() {

        if (InsideMusic.Instance == null)
            return;

        // A block setting of 1 leaves the music as it is. Level 11 stops the music instead of
        // playing it.
        if ( WigoGame.getBlockMusic() == 1)
            return;

        if (WigoGame.puzLvl == 11) {
            InsideMusic.Instance.Stop();
            return;
        }

        InsideMusic.Instance.Play();


    }

    void checkBacked() {

        if ( !WigoGame.backed)
            return;

        checkBackPos();

    }

    void checkBackPos() {

        if ( NextLvl.exit == null)
            return;

        Vector3 pos = WigoController.wigo.transform.position;
        Vector3 exitPos = NextLvl.exit.transform.position;

        // These are exact float checks on the exit's x. An exit at 6.4 puts the player at (4.8,
        // 4), and one at -6.4 puts them at (-4.8, -4). Any other x keeps the current position.
        if ( exitPos.x == 6.4f) {
            pos.x = 4.8f;
            pos.y =4;
        }
        if ( NextLvl.exit.transform.position.x == - 6.4f) {
            pos.x = - 4.8f;  
            pos.y = -4;
        }

        WigoController.wigo.transform.position = pos;

        // The player faces east whichever exit was used; startFacing then applies the flags.
        WigoController.wigo.facingE = true;
        WigoController.wigo.facingW = false;      
        WigoController.wigo.facingN = false;
        WigoController.wigo.facingS = false;
        
        WigoController.wigo.startFacing();

    }
	
	
}
