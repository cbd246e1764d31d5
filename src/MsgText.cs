/*
 * Shows one message in a box centred on three quarters of the screen height, and closes it on the
 * first Fire1, Fire2 or Jump press. Awake publishes the static msg handle. Start finds the scene
 * parts, lays them out once and hides the box. show puts the text up and stops the controller's
 * movement and actions. hide gives them back only when neither the pause menu nor the books menu
 * is visible.
 */
using UnityEngine;

public class MsgText : MonoBehaviour
{
	public static MsgText msg;
	public string text;
    public bool isVisible = false;

	private GUITexture bg;
	private GUITexture arrow;
	private GUIText mText;
	private GameObject poe;
	
	private void Awake()
	{
		msg = this;
	}

	// Use this for initialization
	void Start ()
	{
		bg = GameObject.Find ("msgBg").guiTexture;
		arrow = GameObject.Find ("msgArrow").guiTexture;
		mText = GameObject.Find ("msgText").guiText;
		poe = GameObject.Find ("poe");
		
		Utils.ResizeGUITexturesInGroup(
			gameObject, 
			WigoGame.scrHeight);
		
		float h,h2,w,x,ax,y;
		Vector2 vpos;
		
		h = bg.pixelInset.height;
		w = bg.pixelInset.width;
		x = Screen.width / 2 - w / 2;
		// The box is centred vertically on the 3/4 line, and the text offset below uses the same
		// line.
		y = Screen.height*3/4 - h / 2;
		bg.pixelInset = new Rect (x,y,w,h);
		
		// The arrow side is 8/22 of the box height, so a 44-pixel box gets a 16-pixel arrow placed
		// 18 pixels in from its right edge.
		h2 = h*8/22;
		ax = x+w-h2-h2/8;
		arrow.pixelInset = new Rect (ax,y, h2,h2);
		
		vpos.x = x+h2*3/4;
		vpos.y = Screen.height*3/4;
		mText.pixelOffset = vpos;
		
		mText.fontSize = Utils.ScaledFontSize (mText.fontSize);

		hide();
	}

	// Update is called once per frame
	void Update ()
	{
		if (isVisible==false)
			return;

		// While the pause menu or the books menu is visible, presses are left to them and the
		// message stays up.
		if (PauseMenu.menu.isVisible==true)
			return;
		if (BooksMenu.menu.isVisible==true)
			return;
		
		Utils.Blink(arrow,true,true);
		
		bool pressed = false;
        pressed |= Input.GetButtonDown("Fire1");
        pressed |= Input.GetButtonDown("Fire2");
        pressed |= Input.GetButtonDown("Jump");

		if (pressed == true)
		{
			SoundEffects.Instance.PlayCoin();
			hide();
		}
	}
	
	void OnDestroy()
	{
		msg = null;
	}

	public void show(string _text)
	{
		enabled = true;
		
		mText.text = _text;
		WigoController.wigo.allowAction = false;
		WigoController.wigo.allowMove=false;
		WigoController.wigo.stopWalk();
		
		gameObject.SetActive (true);
        isVisible = true;

		// An empty string leaves nothing to dismiss, so the box closes at once and hide works out
		// the controller flags again.
		if (_text==string.Empty)
			hide();
	}
	
	public void hide()
	{
		bool allow;
		
		bool pause = PauseMenu.menu.isVisible==false;
		bool book = BooksMenu.menu.isVisible==false;
		
		allow = pause && book;
		
		WigoController.wigo.allowAction = allow;
		WigoController.wigo.allowMove = allow;

        isVisible = false;
		gameObject.SetActive (false);
		enabled = false;
	}
	
	private void allowPoesMove(bool _allow)
	{
		if (poe==null)
			return;
		Poe ppoe = poe.GetComponent<Poe>();
		ppoe.allowMove = _allow;
	}
}
