using UnityEngine;

public class DemoLabel : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		guiText.text = "game-news.example\nDemo";
		guiText.fontSize = Utils.ScaledFontSize (guiText.fontSize);
		// Offset is the top-right screen corner, so alignment set on the GUIText decides where the
		// text sits.
		guiText.pixelOffset = new Vector2(Screen.width, Screen.height);
	}

	// Update is called once per frame
	void Update ()
	{
	}

}
