/*
 * Shows one title message that fades in and then out over a given number of seconds. Callers reach
 * it through the static title reference and call showText. Update then advances the elapsed time,
 * sets the alpha through fadeEffect and hides the text when the time runs out.
 */
using UnityEngine;

public class TitleText : MonoBehaviour {

	public static TitleText title;
	private float timePassed = 0;
	private bool toShow = false;
	private int timeShow;
	private float ftime;

	void Awake() {
		title = this;
	}

	// Use this for initialization
	void Start () {
		guiText.fontSize = Utils.ScaledFontSize (guiText.fontSize);
		Vector2 pix;
		pix.x = Screen.width / 2;
		pix.y = Screen.height * 3 / 4;
		guiText.pixelOffset = pix;
	}
	
	// Update is called once per frame
	void Update () {
		if(!toShow) return;
		timePassed += Time.deltaTime;
		fadeEffect ();
		if(timePassed >= timeShow) { 
			toShow = false;
			guiText.enabled = false;
		}
	}

	void OnDestroy() {
		title = null;
	}

	private void fadeEffect () {
		if(timePassed <= timeShow / 2) {
			ftime = timePassed;
		}
		else {
			ftime -= Time.deltaTime;
		}
		// The half-duration uses integer division. With timeShow 4 the half is 2, so the alpha is
		// 0.5 at 1 s and reaches 1 at 2 s. After that, ftime counts back down toward 0.
		float currentIntensity = ftime * 255 / (timeShow / 2);
		Color gColor = Color.white;
		gColor.a = currentIntensity / 255;
		guiText.color = gColor;
	}
	
	private void restart() {
		timePassed = 0;
		guiText.enabled = false;
		toShow = false;
	}
	
	public void showText(int _time, string _text) {
		restart ();
		timeShow = _time;
		guiText.text = _text;
		guiText.enabled = true;
		toShow = true;
	}

}
