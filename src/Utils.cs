/*
 * Holds shared helpers for score text, font scaling, blinking and GUI texture groups. Its
 * per-frame Update turns the escape key into quitting or pausing, depending on inGame.
 */
using UnityEngine;

public class Utils : MonoBehaviour {

	public bool inGame = false;

	void Update() {
		// Outside a game, escape quits the application. In a game it only opens the pause menu,
		// and only if a menu exists and is hidden.
		if(Input.GetKey("escape")) {
			if(inGame == false) {
				Application.Quit();
			}
			else {
				if(PauseMenu.menu == null) return;
				if(!PauseMenu.menu.isVisible) {
					PauseMenu.menu.show();
				}
			}
		}
	}

	public static float DistanceBetween (Vector2 _a, Vector2 _b) {
		return Mathf.Sqrt(Mathf.Pow(_b.x - _a.x, 2) + Mathf.Pow(_b.y - _a.y, 2));
	}

	/// <summary>
	/// Pads with leading zeros up to _totDigits. For example, 42 with 5 digits gives "00042". A
	/// number already at least that long is returned as it is.
	/// </summary>
	public static string FormatScoreTxt(int _score, int _totDigits) {
		string txt = _score.ToString ();
		int length = txt.Length;
		string zeros = string.Empty;
		if(length < _totDigits) {
			for(int i=0; i<(_totDigits-length); i++) {
				zeros += '0';
			}
		}
		else {
			return txt;
		}
		zeros = zeros + txt;
		return zeros;
	}

	/// <summary>
	/// Scales by the shorter screen side against a base of 337. For example, size 12 on a 1280x720
	/// screen gives 12*720/337 ≈ 25.6, which rounds to 26.
	/// </summary>
	public static int ScaledFontSize(int _fontSize) {
		float den;
		if (Screen.height < Screen.width)
				den = Screen.height;
		else
				den = Screen.width;
		return Mathf.RoundToInt (_fontSize * den / 337f);
	}

	public static void Blink(GUIText _guiText, bool _blink, bool _state) {
		if (_blink) {
			// The element is hidden for the first 0.2 s of every 0.5 s cycle.
			if (Time.fixedTime % 0.5f < 0.2f) {
				_guiText.enabled = false;
			} else {
				_guiText.enabled = true;
			}	
		} 
		else {
			_guiText.enabled = _state;
		}
	}
	
	public static void Blink(GUITexture _guiTexture, bool _blink, bool _state) {
		if (_blink) {
			if (Time.fixedTime % 0.5f < 0.2f) {
				_guiTexture.enabled = false;
			} else {
				_guiTexture.enabled = true;
			}	
		} 
		else {
			_guiTexture.enabled = _state;
		}
	}

	public static void HideGUITexturesInGroup(GameObject _group) {
		if(_group == null) return;
		GUITexture[] guiTextures = _group.GetComponentsInChildren <GUITexture>();
		foreach(GUITexture gui2d in guiTextures) gui2d.enabled = false;
	}
	
	public static void ResizeGUITexturesInGroup(GameObject _group, int designHeight) {
		if(_group == null) return;
		float resRatio, newHeight, newWidth;
		GUITexture[] guiTextures = _group.GetComponentsInChildren <GUITexture>();
		foreach(GUITexture gui2d in guiTextures) {
			// The height scales by Screen.height/designHeight, and the width uses the same ratio,
			// so the aspect is kept. For example, 32 px at design height 128 on a 720 px screen
			// becomes 180 px. The x and y stay unchanged.
			newHeight = gui2d.pixelInset.height * Screen.height / designHeight;
			resRatio = newHeight / gui2d.pixelInset.height;
			newWidth = gui2d.pixelInset.width * resRatio;
			gui2d.pixelInset = new Rect(gui2d.pixelInset.x, gui2d.pixelInset.y, newWidth, newHeight);
		}
	}

}
