/*
 * Pause menu with four options: continue, retry, books and quit. Start finds the GUI pieces, lays
 * them out relative to the screen and then hides itself, which deactivates the object until show
 * is called. While visible, keyboard mode moves a highlight with the arrow keys and confirms with
 * Fire1, Fire2 or Jump. Device mode highlights a button when a touch begins on it and runs its
 * option when the touch ends over it. show blocks the player, and hide gives control back only if
 * no other text or menu is still showing.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
	/// <summary>
	/// Order matches the buttons from top to bottom.
	/// </summary>
	private enum opt {oContinue,oRetry,oBooks,oQuit};
	
	public static PauseMenu menu;
	public bool isVisible;
	
	private GUITexture mnuBg;
	
	private GUITexture mnuC;
	private GUITexture mnuR;
	private GUITexture mnuB;
	private GUITexture mnuQ;
	
	private GUIText mnuCTxt;
	private GUIText mnuRTxt;
	private GUIText mnuBTxt;
	private GUIText mnuQTxt;
	
	private opt selected;
	
	/// <summary>
	/// Colour of unselected buttons, taken from the continue button in Start.
	/// </summary>
	private Color curCol;
	
	private GameObject poe;
	
	
	
	void Awake() {
		PauseMenu.menu = this;
	}
	
	void Start ()
	{
		mnuBg = GameObject.Find ("mnuBg").guiTexture;
		
		mnuC = GameObject.Find ("mnuContinue").guiTexture;
		mnuR = GameObject.Find ("mnuRetry").guiTexture;
		mnuB = GameObject.Find ("mnuBooks").guiTexture;
		mnuQ = GameObject.Find ("mnuQuit").guiTexture;
		
		mnuCTxt = GameObject.Find ("mnuContinueTxt").guiText;
		mnuRTxt = GameObject.Find ("mnuRetryTxt").guiText;
		mnuBTxt = GameObject.Find ("mnuBooksTxt").guiText;
		mnuQTxt = GameObject.Find ("mnuQuitTxt").guiText;
		
		poe = GameObject.Find("poe");
		
		
		
		curCol = mnuC.color;
		Utils.ResizeGUITexturesInGroup(this.gameObject,WigoGame.scrHeight);
		mnuCTxt.fontSize = Utils.ScaledFontSize (mnuCTxt.fontSize);
		mnuRTxt.fontSize = Utils.ScaledFontSize (mnuRTxt.fontSize);
		mnuBTxt.fontSize = Utils.ScaledFontSize (mnuBTxt.fontSize);
		mnuQTxt.fontSize = Utils.ScaledFontSize (mnuQTxt.fontSize);
		
		this.refreshLang ();
		
		//position the back menu in the center of the screen
		float w;
		float h;
		float x;
		float y;
		h = mnuBg.pixelInset.height;
		w = mnuBg.pixelInset.width;
		// Centres the background; Screen.width/2 is integer division, so odd widths round down.
		x = (Screen.width/2) - w/2;
		y = (Screen.height/2) -h/2;
		
		mnuBg.pixelInset = new Rect(x,y,w,h);
		
		//position the other menus
		float bh = h;
		
		h = mnuC.pixelInset.height;
		w = mnuC.pixelInset.width;
		x = (Screen.width/2) - w/2;
		// Buttons are placed from the background's bottom edge. With a background 400 px high at y
		// 340, continue goes to 640, then retry to 560, books to 480 and quit to 380, after steps
		// of 0.2, 0.2 and 0.25 of that height.
		y += (bh*3)/4;
		
		mnuC.pixelInset = new Rect(x,y,w,h);
		y -= bh*( 0.2f);
		mnuR.pixelInset = new Rect(x,y,w,h);
		y -= bh*( 0.2f);
		mnuB.pixelInset = new Rect(x,y,w,h);
		y -= bh*( 0.25f);
		mnuQ.pixelInset = new Rect(x,y,w,h);
		//End position the other menus
		
		x = Screen.width/2;
		// Each label is centred horizontally on the screen and vertically on its button's
		// midpoint.
		y = mnuC.pixelInset.y + mnuC.pixelInset.height/2;
		mnuCTxt.pixelOffset = new Vector2(x,y);
		
		y = mnuR.pixelInset.y + mnuR.pixelInset.height/2;
		mnuRTxt.pixelOffset = new Vector2(x,y);
		
		y = mnuB.pixelInset.y + mnuB.pixelInset.height/2;
		mnuBTxt.pixelOffset = new Vector2(x,y);
		
		y = mnuQ.pixelInset.y + mnuQ.pixelInset.height/2;
		mnuQTxt.pixelOffset = new Vector2(x,y);
		
		selected = opt.oContinue;
		// Hiding here also sets the player's flags from the other overlays, so MainText.txt,
		// MsgText.msg and BooksMenu.menu must already be set when Start runs.
		this.hide ();
	}
	

	void Update ()
	{
		if(!isVisible) {
			return;
		}
		
		Color white = Color.white;
		
		if(!WigoGame.deviceMode) {
			bool arrowUp = false;
			bool arrowDown = false;
			// Reacts to key release, so holding a key moves the highlight only once.
			arrowUp = Input.GetKeyUp (KeyCode.UpArrow);
			arrowDown = Input.GetKeyUp (KeyCode.DownArrow);
			
			// Movement wraps around: down from quit returns to continue, and up from continue goes
			// to quit.
			if(arrowDown) {
				if(selected == opt.oContinue) {
					selected = opt.oRetry;
				}
				else if(selected == opt.oRetry) {
					selected = opt.oBooks;
				}
				else if(selected == opt.oBooks) {
					selected = opt.oQuit;
				}
				else if(selected == opt.oQuit) {
					selected = opt.oContinue;
				}
			}
			
			if(arrowUp) {
				if(selected == opt.oContinue) {
					selected = opt.oQuit;
				}
				else if(selected == opt.oRetry) {
					selected = opt.oContinue;
				}
				else if(selected == opt.oBooks) {
					selected = opt.oRetry;
				}
				else if(selected == opt.oQuit) {
					selected = opt.oBooks;
				}
			}
			
			// Recomputed every frame from selected, so the colour reset in show is replaced on the
			// first visible frame.
			if(selected == opt.oContinue) {
				mnuC.color = white;
				mnuR.color = curCol;
				mnuB.color = curCol;
				mnuQ.color = curCol;
			}
			if(selected == opt.oRetry) {
				mnuR.color = white;
				mnuC.color = curCol;
				mnuB.color = curCol;
				mnuQ.color = curCol;
			}
			if(selected == opt.oBooks) {
				mnuB.color = white;
				mnuC.color = curCol;
				mnuR.color = curCol;
				mnuQ.color = curCol;
			}
			if(selected == opt.oQuit) {
				mnuQ.color = white;
				mnuC.color = curCol;
				mnuR.color = curCol;
				mnuB.color = curCol;
			}
			
			bool bFire1 = Input.GetButtonDown ("Fire1");
			bFire1 |= Input.GetButtonDown ("Fire2");
			bFire1 |= Input.GetButtonDown ("Jump");
			// Only one of these branches can run, since none of the options changes selected.
			if(bFire1) {
				if(selected == opt.oContinue) {
					this.continueOp ();
				}
				if(selected == opt.oRetry) {
					this.retryOp ();
				}
				if(selected == opt.oBooks) {
					this.booksOp ();
				}
				if(selected == opt.oQuit) {
					this.quitOp ();
				}
			}
		}	// !DeviceMode
		
		if(WigoGame.deviceMode) {
			int fingerCount = Input.touchCount;
			if(fingerCount == 0) {
				return;
			}
			
			for(int i=0; i<fingerCount; i++) {
				Touch t = Input.GetTouch (i);
				if(t.phase == TouchPhase.Began) {
					if(mnuC.HitTest(t.position)) {
						this.mnuC.color = white;
					}
					if(mnuR.HitTest(t.position)) {
						this.mnuR.color = white;
					}
					if(mnuB.HitTest(t.position)) {
						this.mnuB.color = white;
					}
					if(mnuQ.HitTest(t.position)) {
						this.mnuQ.color = white;
					}
				}
				// A canceled touch over a button also triggers that button's option.
				if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
					if(mnuC.HitTest(t.position)) {
						continueOp ();
					}
					if(mnuR.HitTest(t.position)) {
						retryOp ();
					}
					if(mnuB.HitTest(t.position)) {
						booksOp ();
					}
					if(mnuQ.HitTest(t.position)) {
						quitOp ();
					}
				}
			}
		}	// /DeviceMode
	}
	
	void OnDestroy() {
		PauseMenu.menu = null;
	}
	
	public void show() {
		enabled = true;
		// Player movement and actions are blocked while the menu shows.
		WigoController.wigo.allowAction = false;
		WigoController.wigo.allowMove = false;
		WigoController.wigo.stopWalk ();
		
		gameObject.SetActive (true);
		mnuC.color = curCol;
		mnuR.color = curCol;
		mnuB.color = curCol;
		mnuQ.color = curCol;
		isVisible = true;
	}
	
	public void hide() {
		// Control returns only when no main text, message or books menu is still visible.
		bool bAction = !(MainText.txt.isVisible || 
						MsgText.msg.isVisible ||
						BooksMenu.menu.isVisible);
		
		WigoController.wigo.allowAction = bAction;
		WigoController.wigo.allowMove = bAction;
		isVisible = false;
		gameObject.SetActive (false);
		enabled = false;
	}
	
	private void allowPoesMove(bool _allow) {
		// Does nothing when Start found no object named poe.
		if(poe == null) {
			return;
		}
		
		Poe p = poe.GetComponent<Poe>();
		p.allowMove = _allow;
	}
	
	private void refreshLang () {
		TextItems.txt.setId (TEXT.continueOp);
		mnuCTxt.text = TextItems.txt.text;
		TextItems.txt.setId (TEXT.retryOp);
		mnuRTxt.text = TextItems.txt.text;
		TextItems.txt.setId (TEXT.bookOp);
		mnuBTxt.text = TextItems.txt.text;
		TextItems.txt.setId (TEXT.menuOp);
		mnuQTxt.text = TextItems.txt.text;
	}
	
	private void continueOp() {
		SoundEffects.Instance.PlayCoin ();
		this.hide ();
	}
	
	private void retryOp() {
		SoundEffects.Instance.PlayCoin ();
		// Reloads the current scene, which restarts the level.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	private void booksOp() {
		SoundEffects.Instance.PlayCoin ();
		this.hide ();
		// The menu hides before the books menu opens, so hide works out player control while the
		// books menu still counts as hidden.
		BooksMenu.menu.show ();
	}
	
	private void quitOp() {
		SoundEffects.Instance.PlayCoin ();
		
		Application.LoadLevel("title");
	}
	
}
