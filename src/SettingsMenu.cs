/*
 * Runs a settings overlay with four entries: language, music, sound and back. In keyboard mode the
 * arrow keys move a wrapping selection that is painted white, and Fire1, Fire2 or Jump activates
 * it. In device mode a touch that begins on an entry highlights it, and one that ends or is
 * cancelled over an entry activates it. Language flips between 0 and 1 and reloads the level.
 * Music and sound flip their block flags in WigoGame. The music flag also mutes the bgMusic
 * source, while the sound flag is read by SoundEffects on each play. Labels are rebuilt from
 * TextItems entries with on or off suffixes.
 */
using UnityEngine;

using System.Xml.Serialization;

public class SettingsMenu : MonoBehaviour
{
	public static SettingsMenu setMenu;
    public bool isVisible = false;
	
	/// <summary>
	/// The order matches the vertical order of the entries on screen.
	/// </summary>
	private enum opt { oLanguage, oMusic, oSound, oBack };
	
	private GUITexture mnuBg;
	private GUITexture mnuL;
	private GUITexture mnuM;
	private GUITexture mnuS;
	private GUITexture mnuB;
	private GUIText mnuLTxt;
	private GUIText mnuMTxt;
	private GUIText mnuSTxt;
	private GUIText mnuBTxt;
	
	private AudioSource bgMusic;
	private opt selected;
	/// <summary>
	/// The unselected tint, taken from the language texture before any highlight. The chosen entry
	/// is painted white and every other entry is set back to this.
	/// </summary>
	private Color curCol;
	
	private void Awake()
	{
		setMenu = this;
	}

	// Use this for initialization
	void Start ()
	{	
		mnuBg = GameObject.Find ("GUIMnuBg").guiTexture;
		mnuL = GameObject.Find ("GUILanguage").guiTexture;
		mnuM = GameObject.Find ("GUIMusic").guiTexture;
		mnuS = GameObject.Find ("GUISound").guiTexture;
		mnuB = GameObject.Find ("GUIBack").guiTexture;
		mnuLTxt = GameObject.Find ("GUILanguageTxt").guiText;
		mnuMTxt = GameObject.Find ("GUIMusicTxt").guiText;
		mnuSTxt = GameObject.Find ("GUISoundTxt").guiText;
		mnuBTxt = GameObject.Find ("GUIBackTxt").guiText;
		
		bgMusic =  GameObject.Find ("bgMusic").audio;
		
		curCol = mnuL.color;

		Utils.ResizeGUITexturesInGroup(
			gameObject, 
			WigoGame.scrHeight);

		mnuLTxt.fontSize = Utils.ScaledFontSize (mnuLTxt.fontSize);
		mnuMTxt.fontSize = Utils.ScaledFontSize (mnuMTxt.fontSize);
		mnuSTxt.fontSize = Utils.ScaledFontSize (mnuSTxt.fontSize);
		mnuBTxt.fontSize = Utils.ScaledFontSize (mnuBTxt.fontSize);

		// Labels and mute state are read from the stored flags before the menu first shows.
		refreshLang();
		refreshMusic();
		
		// The first row's bottom edge is placed 3/4 of the background height above the
		// background's bottom, and each next row drops 0.20, 0.20, then 0.25 of that height. With
		// a 400-pixel background centred on c, the rows sit at c+100, c+20, c-60 and c-160.
		float gsh,gsw,gsx,gsy,gsa;
		gsh = mnuBg.pixelInset.height;
		gsw = mnuBg.pixelInset.width;
		gsx = Screen.width / 2 - gsw / 2;
		gsy = Screen.height / 2 - gsh / 2;
		mnuBg.pixelInset = 	new Rect (gsx,gsy,gsw,gsh);
		gsa = gsh;
		
		gsh = mnuL.pixelInset.height;
		gsw = mnuL.pixelInset.width;
		gsx = Screen.width / 2 - gsw / 2;
		gsy += gsa * 3 / 4;
		mnuL.pixelInset = new Rect (gsx,gsy,gsw,gsh);
		gsy -= gsa * 0.20f;
		mnuM.pixelInset = new Rect (gsx,gsy,gsw,gsh);
		gsy -= gsa * 0.20f;
		mnuS.pixelInset = new Rect (gsx,gsy,gsw,gsh);
		gsy -= gsa * 0.25f;
		mnuB.pixelInset = new Rect (gsx,gsy,gsw,gsh);
		
		// Each label is centred horizontally on the screen and placed at the vertical middle of
		// its row.
		gsx = Screen.width / 2;
		gsy = mnuL.pixelInset.y + mnuL.pixelInset.height / 2;
		mnuLTxt.pixelOffset = new Vector2 (gsx,gsy);
		gsy = mnuM.pixelInset.y + mnuM.pixelInset.height / 2;
		mnuMTxt.pixelOffset = new Vector2 (gsx,gsy);
		gsy = mnuS.pixelInset.y + mnuS.pixelInset.height / 2;
		mnuSTxt.pixelOffset = new Vector2 (gsx,gsy);
		gsy = mnuB.pixelInset.y + mnuB.pixelInset.height / 2;
		mnuBTxt.pixelOffset = new Vector2 (gsx,gsy);
		
		selected = opt.oLanguage;

		hide();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isVisible==false)
			return;

		Color white = Color.white;
		if (WigoGame.deviceMode==false)
		{
			bool dirUp = false;
			bool dirDn = false;
			
			// Arrows are read on key release. Down from Back wraps to Language, and Up from
			// Language wraps to Back.
			dirUp = Input.GetKeyUp (KeyCode.UpArrow);
			dirDn = Input.GetKeyUp (KeyCode.DownArrow);
			if (dirDn==true)
			{
				if (selected==opt.oLanguage)
					selected = opt.oMusic;
				else if (selected==opt.oMusic)
					selected = opt.oSound;
				else if (selected==opt.oSound)
					selected = opt.oBack;
				else if (selected==opt.oBack)
					selected = opt.oLanguage;
			}
			if (dirUp==true)
			{
				if (selected==opt.oLanguage)
					selected = opt.oBack;
				else if (selected==opt.oMusic)
					selected = opt.oLanguage;
				else if (selected==opt.oSound)
					selected = opt.oMusic;
				else if (selected==opt.oBack)
					selected = opt.oSound;
			}
			
			// The highlight is recomputed every frame, so after show resets all colours the kept
			// selection lights up again on the next frame.
			if (selected==opt.oLanguage)
			{
				mnuL.color = white;
				mnuM.color = curCol;
				mnuS.color = curCol;
				mnuB.color = curCol;
			}
			if (selected==opt.oMusic)
			{
				mnuM.color = white;
				mnuL.color = curCol;
				mnuS.color = curCol;
				mnuB.color = curCol;
			}
			if (selected==opt.oSound)
			{
				mnuS.color = white;
				mnuL.color = curCol;
				mnuM.color = curCol;
				mnuB.color = curCol;
			}
			if (selected==opt.oBack)
			{
				mnuB.color = white;
				mnuL.color = curCol;
				mnuM.color = curCol;
				mnuS.color = curCol;
			}
			
			bool pressed = false;
			pressed |= Input.GetButtonDown("Fire1");
			pressed |= Input.GetButtonDown("Fire2");
			pressed |= Input.GetButtonDown("Jump");

			if (pressed==true)
			{
				if (selected==opt.oLanguage)
				{
					changeLang();
				}
				if (selected==opt.oMusic)
				{
					changeMusic();
				}
				if (selected==opt.oSound)
				{
					changeSound();
				}
				if (selected==opt.oBack)
				{
					back();
				}
			}
		}
		
		if (WigoGame.deviceMode==true)
		{
			int numTouches = Input.touchCount;
			if (numTouches==0)
				return;
			for (int i=0; i<numTouches; i++)
			{
				Touch myTouch = Input.GetTouch (i);
				// Touch-down only highlights an entry. Nothing is triggered until the touch ends.
				if (myTouch.phase==TouchPhase.Began)
				{
					if (mnuL.HitTest (myTouch.position)==true)
					{
						mnuL.color = white;
						mnuM.color = curCol;
						mnuS.color = curCol;
						mnuB.color = curCol;
					}
					if (mnuM.HitTest (myTouch.position)==true)
					{
						mnuM.color = white;
						mnuL.color = curCol;
						mnuS.color = curCol;
                        mnuB.color = curCol;
					}
					if (mnuS.HitTest (myTouch.position)==true)
					{
						mnuS.color = white;
						mnuM.color = curCol;
						mnuL.color = curCol;
						mnuB.color = curCol;
					}
					if (mnuB.HitTest (myTouch.position)==true)
					{
						mnuB.color = white;
						mnuM.color = curCol;
						mnuS.color = curCol;
						mnuL.color = curCol;
					}
				}
				// A cancelled touch counts like a lift. A finger moved off every entry before
				// lifting triggers nothing.
				if (myTouch.phase==TouchPhase.Ended ||
				    myTouch.phase==TouchPhase.Canceled)
				{
					if (mnuL.HitTest (myTouch.position)==true)
					{
						changeLang ();
					}
					if (mnuM.HitTest (myTouch.position)==true)
					{
						changeMusic ();
					}
					if (mnuS.HitTest (myTouch.position)==true)
					{
						changeSound ();
					}
					if (mnuB.HitTest (myTouch.position)==true)
					{
						back ();
					}
				}
			}
		}
	}
	
	void OnDestroy()
	{
		setMenu = null;
	}
	
	
	/// <summary>
	/// selected is not reset, so reopening the menu keeps the previous cursor position.
	/// </summary>
	public void show()
	{
		enabled = true;
		gameObject.SetActive (true);
		
		mnuL.color = curCol;
		mnuM.color = curCol;
		mnuS.color = curCol;
		mnuB.color = curCol;

		isVisible = true;
	}
	
	public void hide()
	{
		isVisible = false;
		
		gameObject.SetActive (false);
		enabled = false;
	}
	
	void changeLang()
	{
		int lang = WigoGame.getLanguage();
		// Any language other than 0 switches to 0, and 0 switches to 1.
		if (lang==0)
			WigoGame.setLanguage(1);
		else
			WigoGame.setLanguage(0);
		SoundEffects.Instance.PlayCoin(); 
		// Reloading the scene rebuilds it, so the new language reaches every label through the
		// objects' own Start.
		Application.LoadLevel ( Application.loadedLevel );
	}
	
	void changeMusic()
	{
		int snd = WigoGame.getBlockMusic();
		if (snd==1)
			WigoGame.setBlockMusic(0);
		else
			WigoGame.setBlockMusic(1);
		refreshMusic();
		// The music label carries an on or off suffix, so the labels must be rebuilt after the
		// flag flips.
		refreshLang ();
		SoundEffects.Instance.PlayCoin(); 
	}
	
	void changeSound()
	{
		int snd = WigoGame.getBlockSound();
		// There is no source to mute here, because every SoundEffects play checks this flag
		// itself.
		if (snd==0)
			WigoGame.setBlockSound(1);
		else
			WigoGame.setBlockSound(0);
		refreshLang ();
		// The click plays after the flip, so it is silent when sound has just been turned off.
		SoundEffects.Instance.PlayCoin(); 
	}
	
	void back()
	{
		SoundEffects.Instance.PlayCoin(); 
		hide();
	}

	void refreshMusic()
	{
		int bgm = WigoGame.getBlockMusic();
		if (bgm==1)
		{
			bgMusic.mute = true;
		}
		else
		{
			bgMusic.mute = false;
		}
	}
	
	void refreshLang()
    {
		// TextItems.txt is one shared slot, so each setId must come right before its own read of
		// text.
		TextItems.txt.setId(-106);
		string txLang = TextItems.txt.text;
		TextItems.txt.setId(-107);
		string txMusic = TextItems.txt.text;
		TextItems.txt.setId(-108);
		string txSound = TextItems.txt.text;
		TextItems.txt.setId(-109);
		string txOn = TextItems.txt.text;
		TextItems.txt.setId(-110);
		string txOff = TextItems.txt.text;
		TextItems.txt.setId(-120);
		string txBack = TextItems.txt.text;
		
		int bgm = WigoGame.getBlockMusic();
		int snd = WigoGame.getBlockSound();
		
		mnuLTxt.text = txLang;
		
        // A block flag of 0 means on. The suffix is appended with no separator.
        if (bgm == 0)
            mnuMTxt.text = txMusic + txOn;
        else
		    mnuMTxt.text = txMusic + txOff;
		
		if (snd==0)
			mnuSTxt.text = txSound + txOn;
		else
			mnuSTxt.text = txSound + txOff;
		
		mnuBTxt.text = txBack;
	}

}
