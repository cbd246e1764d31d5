/*
 * Shows the demo's ending text, fading it in from transparent to opaque over two seconds, and
 * returns to the title scene when Fire1, Fire2 or Jump is pressed. Start stops the inside music if
 * an instance exists, because that object persists across scene loads.
 */
using UnityEngine;

public class DemoEnding : MonoBehaviour {
	private GameObject guiObj;
	private GUIText story;
	private GUITexture arrow;
	
	private string story1;

	private float timePassed;
	private float fadeTime;
	private float ftime;
	private bool showed2;
	
	private Color c;

	// Use this for initialization
	void Start () {
		if(InsideMusic.Instance != null) {
			InsideMusic.Instance.Stop ();
		}
		
		story = GameObject.Find ("GUIStory").guiText;
		arrow = GameObject.Find ("GUIArrow").guiTexture;
		guiObj = GameObject.Find ("GUI");
		Utils.ResizeGUITexturesInGroup(guiObj, WigoGame.scrHeight);
		
		float x = Screen.width/2 - arrow.pixelInset.width/2;
		float y = Screen.height/16 - arrow.pixelInset.height/2;
		arrow.pixelInset = new Rect(x,y,arrow.pixelInset.width,arrow.pixelInset.height);
		
		story.fontSize = Utils.ScaledFontSize(story.fontSize);
		
		c = Color.white;

		TextItems.txt.setId (TEXT.demoEnding);
		this.story1 = TextItems.txt.text;
		this.story.text = this.story1;
		this.story.pixelOffset = new Vector2(Screen.width/2,Screen.height*0.7f);
		// Arms the fade, which stays armed until fadeTime passes two seconds.
		showed2 = true;
	}
	
	// Update is called once per frame
	void Update () {
		bool bFire1 = false;
		timePassed += Time.deltaTime;
		fadeTime += Time.deltaTime;
		
		Utils.Blink (arrow,true,true);
		bFire1 = Input.GetButtonDown ("Fire1");
		bFire1 |= Input.GetButtonDown ("Fire2");
		bFire1 |= Input.GetButtonDown ("Jump");
		this.fade ();

		if(bFire1) {
			Application.LoadLevel ("title");
			SoundEffects.Instance.PlayCoin ();
		}
	}
	
	private void fade() {
		if(!showed2) {
			return;
		}
		
		if(fadeTime <= 2f) {
			ftime = fadeTime;
		} else {
			showed2 = false;
		}
		
		// Alpha works out to ftime/2, so at 1 s it is 127.5/255 = 0.5 and at 2 s it is fully
		// opaque. After that, ftime keeps its last value and fade returns early from then on.
		float a = (ftime*255)/2;
		c.a = a/255;
		story.color = c;
	}
}
