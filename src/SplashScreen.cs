/*
 * Shows a centered square logo, half the screen height on each side and hidden at first. As the
 * rounded timer reaches 1 the logo appears; at 2 it switches to the eyeOpen texture and plays the
 * splash sound; at 4 the "title" scene loads.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour 
{

    public Texture eyeOpen;

    GUITexture logo;
    float timePassed;


    bool showed;
    bool showed1;


	void Start () 
    {

        logo = GameObject.Find("GUILogo").guiTexture;

        float w, h;
        h = w = Screen.height/2;
        float x = Screen.width/2 - w/2f;
        float y = Screen.height/2 - h/2;

        logo.pixelInset = new Rect(x, y , w , h);
        logo.enabled = false;

	}
	
	void Update () 
    {

        timePassed += Time.deltaTime;


        // Rounding makes each stage start half a second early, for example at 0.5 s. The flags
        // stop stages 1 and 2 from repeating on the frames where the rounded value stays the same.
        if ( Mathf.RoundToInt( timePassed ) == 1 && !showed1) {
            logo.enabled = true;
            showed1 = true;
        }

        if ( Mathf.RoundToInt( timePassed ) == 2 && !showed) {
            SoundEffects.Instance.PlaySplashScr();
            logo.guiTexture.texture = eyeOpen;
            showed = true;
        }

        if ( Mathf.RoundToInt( timePassed ) == 4 )
            Application.LoadLevel("title");
	}

}
