/*
 * Shows a titled dialog that pages through a list of strings, one per Fire1, Fire2 or Jump press,
 * with a blinking arrow over a background placed near the bottom of the screen or, with showUp,
 * near the top. Awake creates the list and publishes the static txt handle. Start finds the scene
 * parts, scales and places them, clears the text and hides the box. Callers fill title and
 * strings, then call show, which blocks the controller's movement and actions. Once the list runs
 * out, hide gives them back unless the pause or books menu is open.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MainText : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null before Awake and after this object is
	/// destroyed.
	/// </summary>
	public static MainText txt;
	public List<string> strings;

	public string title="";
	public bool showUp = false;
    public bool isVisible = false;
	
	private int txtcnt=0;
	
	private GUITexture bg;
	private GUITexture arrow;
	private GUIText gTitle;
	private GUIText mText;
	private GameObject poe;

	private void Awake()
	{
		strings = new List<string>();
		txt = this;
	}

	// Use this for initialization
	void Start ()
	{
		bg = GameObject.Find ("backg").guiTexture;
		arrow = GameObject.Find ("arrow").guiTexture;
		gTitle = GameObject.Find ("title").guiText;
		mText = GameObject.Find ("mainText").guiText;
		poe = GameObject.Find ("poe");
		
		gTitle.text = title;
		
		Utils.ResizeGUITexturesInGroup(
			gameObject, 
			WigoGame.scrHeight);
		
		gTitle.fontSize = Utils.ScaledFontSize (gTitle.fontSize);
		mText.fontSize = Utils.ScaledFontSize (mText.fontSize);
		
		setPosition();
		
		txtcnt=0;
		
		initText();

		hide();
	}

	// Update is called once per frame
	void Update ()
	{
		if (isVisible==false)
			return;

		if (PauseMenu.menu!=null && PauseMenu.menu.isVisible==true)
			return;

		if (BooksMenu.menu!=null && BooksMenu.menu.isVisible==true)
			return;
		
		Utils.Blink(arrow,true,true);
		
		bool pressed = false;
        pressed |= Input.GetButtonDown("Fire1");
        pressed |= Input.GetButtonDown("Fire2");
        pressed |= Input.GetButtonDown("Jump");

		// With two strings, show displays strings[0] and leaves txtcnt at 1, the first press shows
		// strings[1] and sets txtcnt to 2, and the next press finds 2>=2 and hides the box.
		if (pressed==true)
		{
			SoundEffects.Instance.PlayCoin();
			if (txtcnt>=strings.Count)
			{
				hide();
			}
			else
			{
				mText.text = strings[txtcnt];
				txtcnt++;
			}
		}
	}
	
	void OnDestroy()
	{
		txt = null;
	}
	
	public void show()
	{
		enabled = true;
		
		txtcnt=0;
		gTitle.text = title;
		if (strings.Count > 0)
			mText.text = strings[txtcnt];
		WigoController.wigo.allowAction = false;
		WigoController.wigo.allowMove=false;
		WigoController.wigo.stopWalk();
		// setPosition runs on every show, so a showUp value set after Start still takes effect.
		setPosition();
		
		gameObject.SetActive (true);
        isVisible = true;
		txtcnt++;
		
		// An empty list has still blocked the controller above, so hide runs at once to release
		// it.
		if (strings.Count==0)
			hide();
	}
	
	public void hide()
	{
		bool allow;
		
		// If either menu handle is missing, the controller is released without condition.
		if (PauseMenu.menu != null && BooksMenu.menu != null)
			allow = PauseMenu.menu.isVisible==false && BooksMenu.menu.isVisible==false;
		else
			allow = true;
			
		WigoController.wigo.allowAction = allow;
		WigoController.wigo.allowMove = allow;
		
		gameObject.SetActive (false);
        isVisible = false;
		enabled = false;
	}
		
	void setPosition()
	{
		float h,h2,h3,w,x,ax,y;
		
		h = bg.pixelInset.height;
		w = bg.pixelInset.width;
		x = Screen.width / 2 - w / 2;
		
		// The margin is h/12: a 96-pixel background sits at y 8, or at Screen.height-104 when
		// shown at the top. Its h2 of 16 sizes the square arrow, which is placed 24 pixels in from
		// the right edge.
		if (showUp==false)
			y = h/12;
		else
			y = Screen.height-h-h/12;
		
		h2 = h*8/48;
		ax = x+w-h2-(h2/2);
		arrow.pixelInset = new Rect (ax,y, h2,h2);

		bg.pixelInset = new Rect (x,y,w,h);

		h3 = h*5/6;
		Vector2 vpos = new Vector2(x+h2*3/4,h3+y);
		gTitle.pixelOffset = vpos;

		h3 = h*3/4;
		vpos.x = x+h2+h2/4;
		vpos.y = y+h3;
		mText.pixelOffset = vpos;

	}
	
	private void allowPoesMove(bool _allow)
	{
		if (poe==null)
			return;
		Poe ppoe = poe.GetComponent<Poe>();
		ppoe.allowMove = _allow;
	}
	
	public void initText()
	{
		title = string.Empty;
		strings.Clear();
		
		txtcnt =0;
	}
}
