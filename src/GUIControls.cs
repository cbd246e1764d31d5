using UnityEngine;

/// <summary>
/// Touch controls of device mode: an arrow held moves the player that way until it is lifted, and a
/// touch that begins on the action button acts.
/// </summary>
public class GUIControls : MonoBehaviour
{
	private GUITexture aU;
	private GUITexture aD;
	private GUITexture aR;
	private GUITexture aL;
	private GUITexture actionButton;

	void Start ()
	{
		aU = GameObject.Find ("aU").guiTexture;
		aD = GameObject.Find ("aD").guiTexture;
		aR = GameObject.Find ("aR").guiTexture;
		aL = GameObject.Find ("aL").guiTexture;
		actionButton = GameObject.Find ("actionButton").guiTexture;

		Utils.ResizeGUITexturesInGroup(this.gameObject,WigoGame.scrHeight);

		// The arrows make a cross in the bottom-left corner, the action button sits bottom-right;
		// all keep a margin of half an arrow.
		float s = aU.pixelInset.width;
		aL.pixelInset = new Rect(s/2, s*3/2, s, s);
		aR.pixelInset = new Rect(s*5/2, s*3/2, s, s);
		aU.pixelInset = new Rect(s*3/2, s*5/2, s, s);
		aD.pixelInset = new Rect(s*3/2, s/2, s, s);
		float w = actionButton.pixelInset.width;
		float h = actionButton.pixelInset.height;
		actionButton.pixelInset = new Rect(Screen.width - w - s/2, s, w, h);
	}

	void Update ()
	{
		if(!WigoGame.deviceMode) {
			return;
		}

		float hor = 0f;
		float ver = 0f;
		int fingerCount = Input.touchCount;

		// Only touches still down move the player, so lifting an arrow stops it.
		for(int i=0; i<fingerCount; i++) {
			Touch t = Input.GetTouch (i);
			if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				continue;
			}
			if(aR.HitTest(t.position)) {
				hor = 1f;
			}
			if(aL.HitTest(t.position)) {
				hor = -1f;
			}
			if(aU.HitTest(t.position)) {
				ver = 1f;
			}
			if(aD.HitTest(t.position)) {
				ver = -1f;
			}
			if(t.phase == TouchPhase.Began && actionButton.HitTest(t.position)) {
				WigoController.wigo.gameAction ();
			}
		}

		WigoController.wigo.moveHor (hor);
		WigoController.wigo.moveVer (ver);
	}
}
