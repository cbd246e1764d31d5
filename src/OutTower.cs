/*
 * Plays a scripted ending in four stages. After waitTime seconds it shows text 206. Each time the
 * shared MainText box is seen closed, it shows the next text, 207 and then 208. After the last box
 * closes, it waits waitTime seconds more and loads "ending". Player movement and actions are
 * locked on every frame. The fairy sprite starts transparent, fades in over about a second from
 * text 207 on, and turns 180 degrees with text 208. txtShowed holds MainText visibility as read at
 * the end of the previous Update.
 */
using UnityEngine;

public class OutTower : MonoBehaviour 
{
    

    /// <summary>
    /// Seconds, used both for the first delay and for the delay before loading "ending".
    /// </summary>
    public int waitTime =2;

    public float timePassed;

    GameObject fairy;

    SpriteRenderer srend;

    public bool txtShowed;

    bool show1;
    bool show2;
    bool show3;
    bool show4;

    Color c;

    bool toFade;

    float alphaCnt;

    bool toExit;



	void Start () 
    {

        MainText.txt.showUp = true;

        fairy = GameObject.Find("fairy1");
        srend = fairy.GetComponent<SpriteRenderer>();
        // The fairy starts fully transparent until startFade raises its alpha.
        c = Color.white;
        c.a = 0;
        srend.color = c;
	}
	
	void Update () 
    {

        timePassed += Time.deltaTime;
        
        WigoController.wigo.allowMove = false;
        WigoController.wigo.allowAction = false;

        // Each branch needs the flag before it, so the stages run once and in order, at most one
        // per frame. Only the first stage waits on time; the later ones wait on the box being
        // closed.
        if (timePassed >= waitTime && !show1)  {
            

            // setId selects the entry whose title and strings are then copied into MainText.
            TextItems.txt.setId( 206 );
            
            MainText.txt.initText();
            MainText.txt.title = TextItems.txt.title;
            foreach (string s in TextItems.txt.strings)
                MainText.txt.strings.Add( s);

            SoundEffects.Instance.PlayCoin();
            MainText.txt.show();

            show1 = true;

        }
        else if ( !txtShowed && show1 && !show2 ) {
            Debug.Log("paso2");
            toFade = true;
            SoundEffects.Instance.PlayUnlock1();

            TextItems.txt.setId( 207 );

            MainText.txt.initText();
            MainText.txt.title = TextItems.txt.title;
            foreach (string s in TextItems.txt.strings)
                MainText.txt.strings.Add(s);

            SoundEffects.Instance.PlayCoin();
            MainText.txt.show();

            show2 = true;

        }
        else if ( !txtShowed && show2 && !show3 ) {
            Debug.Log("paso3");
            fairy.transform.Rotate( 0, 180, 0);

            TextItems.txt.setId( 208 );
            
            MainText.txt.initText();
            MainText.txt.title = TextItems.txt.title;
            foreach (string s in TextItems.txt.strings)
                MainText.txt.strings.Add(s);

            SoundEffects.Instance.PlayCoin();
            MainText.txt.show();

            show3 = true;
        }
        else if ( !txtShowed && show3 && !show4 ) {
            Debug.Log("paso4");
            // Restarts the timer, so exit waits a further waitTime seconds from this point.
            timePassed = 0;
            toExit = true;

            show4 = true;
        }

        // toFade and toExit never go back to false, so these run on every frame after they are
        // set.
        if (toFade)
            startFade();
        
        if (toExit)
            exit();
        

        txtShowed = MainText.txt.isVisible;
	}

    void startFade() {

        alphaCnt += Time.deltaTime;

        // alphaCnt counts seconds, so alpha is 0.5 after half a second. Once alphaCnt reaches 1
        // the color is no longer written, and alpha stays at its last value just below 1.
        if (alphaCnt >= 1)
            return;

        c.a = alphaCnt;
        srend.color = c;

    }

    void exit() {

        // With the default waitTime of 2, the scene loads two seconds after the fourth stage.
        if (timePassed < waitTime)
            return;

        Application.LoadLevel("ending");

    }
}
