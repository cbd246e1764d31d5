/*
 * Scrolls the credits text upward from below the screen at a speed scaled to screen height. After
 * time2Stop seconds it stops scrolling, shows a blinking arrow and returns to the title scene on
 * Fire1, Fire2 or Jump.
 */
using UnityEngine;

public class Credits : MonoBehaviour {
	public float timePassed;
	public int textSpeed = 20;
	public int time2Stop = 55;
	
	private GameObject guiObj;
	
	private GUIText creditsLbl;
	private GUITexture arrow;
	
	private string creditsTxt;
	
	public float speedFactor = 16.85f;

	// Use this for initialization
	void Start () {
		creditsLbl = GameObject.Find ("GUICredits").guiText;
		arrow = GameObject.Find ("GUIArrow").guiTexture;
		guiObj = GameObject.Find ("GUI");
		Utils.ResizeGUITexturesInGroup(guiObj, WigoGame.scrHeight);
		
		float x = Screen.width/2 - arrow.pixelInset.width/2;
		float y = Screen.height/16 - arrow.pixelInset.height/2;
		arrow.pixelInset = new Rect(x,y,arrow.pixelInset.width,arrow.pixelInset.height);
		
		creditsLbl.fontSize = Utils.ScaledFontSize(creditsLbl.fontSize);
		
		TextItems.txt.setId (TEXT.credits);
		this.creditsTxt = TextItems.txt.text;
		this.creditsLbl.text = this.creditsTxt;
		this.creditsLbl.pixelOffset = new Vector2(Screen.width/2,Screen.height*-0.5f);
		// Speed is in pixels per second and scales with screen height, so the scroll covers the
		// same share of the screen at any resolution: a 1080-pixel screen gives round(1080/16.85)
		// = 64.
		textSpeed = Mathf.RoundToInt(Screen.height/speedFactor);
		
		arrow.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		timePassed += Time.deltaTime;
		if(timePassed <= time2Stop) {
			// The y offset is seconds times speed, so after 10 s at 64 px/s the text sits 640 px
			// up, and with the default 55 s it stops at 3520.
			creditsLbl.pixelOffset = new Vector2(Screen.width/2,(timePassed*textSpeed));
			return;
		}
		
		// else arrow
		arrow.enabled = true;
		bool bFire1 = false;
		Utils.Blink(arrow, true, true);
		bFire1 = Input.GetButtonDown ("Fire1");
		bFire1 |= Input.GetButtonDown ("Fire2");
		bFire1 |= Input.GetButtonDown ("Jump");
		if(bFire1) {
			Application.LoadLevel ("title");
			SoundEffects.Instance.PlayCoin ();
		}
		
	}
}
