/*
 * Steps through three story texts on Fire1, Fire2 or Jump, fading each in over two seconds, and
 * loads the credits scene on the press after the third. Start reads all three texts up front, and
 * Update counts presses in step. Each new text restarts fadeTime and zeroes alpha so fadeText can
 * ramp it up again.
 */
using UnityEngine;

public class Ending : MonoBehaviour {
	private GameObject guiObj;
	private GUIText story;
	private GUITexture arrow;
	
	private string story1;
	private string story2;
	private string story3;
	
	private int step;
	
	private float timePassed;
	private float fadeTime;
	private float ftime;
	private bool showed2;
	
	private Color c;

	// Use this for initialization
	void Start () {
		story = GameObject.Find ("GUIStory").guiText;
		arrow = GameObject.Find ("GUIArrow").guiTexture;
		guiObj = GameObject.Find ("GUI");
		Utils.ResizeGUITexturesInGroup(guiObj, WigoGame.scrHeight);
		
		float x = Screen.width/2 - arrow.pixelInset.width/2;
		float y = Screen.height/16 - arrow.pixelInset.height/2;
		arrow.pixelInset = new Rect(x,y,arrow.pixelInset.width,arrow.pixelInset.height);
		
		story.fontSize = Utils.ScaledFontSize(story.fontSize);
		
		// Keeps the label's own tint, so only alpha is animated.
		c = story.color;

		TextItems.txt.setId (TEXT.story1);
		this.story1 = TextItems.txt.text;
		TextItems.txt.setId (TEXT.story2);
		this.story2 = TextItems.txt.text;
		TextItems.txt.setId (TEXT.story3);
		this.story3 = TextItems.txt.text;
		this.story.text = this.story1;
		this.story.pixelOffset = new Vector2(Screen.width/2,Screen.height/2);
		showed2 = true;
	}
	
	// Update is called once per frame
	void Update () {
		timePassed += Time.deltaTime;
		fadeTime += Time.deltaTime;
		
		Utils.Blink (arrow,true,true);
		bool bFire1 = Input.GetButtonDown ("Fire1");
		bFire1 |= Input.GetButtonDown ("Fire2");
		bFire1 |= Input.GetButtonDown ("Jump");
		this.fadeText ();
		
		if(!bFire1) {
			return;
		}
		
		if(step == 0) {
			fadeTime = 0f;
			showed2 = true;
			c.a = 0; 
			story.color = c;
			story.text = this.story2;
		}
		if(step == 1) {
			fadeTime = 0f;
			showed2 = true;
			c.a = 0; 
			story.color = c;
			story.text = this.story3;
		}
		// The press at step 2 loads credits; step is still incremented and the coin sound still
		// played.
		if(step == 2) {
			Application.LoadLevel ("credits");
		}
		
		step++;
		
		SoundEffects.Instance.PlayCoin ();
	}
	
	private void fadeText() {
		if(!showed2) {
			return;
		}
		
		if(fadeTime <= 2f) {
			ftime = fadeTime;
		} else {
			showed2 = false;
		}
		
		// Alpha equals ftime/2: it is 0.5 after one second and full at two.
		float a = (ftime*255)/2;
		c.a = a/255;
		story.color = c;
	}
}
