using UnityEngine;

/// <summary>
/// Lists the titles of the books read so far; any press closes it and returns control.
/// </summary>
public class BooksMenu : MonoBehaviour
{
	public static BooksMenu menu;
	public bool isVisible = false;

	private GUITexture bg;
	private GUIText bText;

	private void Awake()
	{
		menu = this;
	}

	// Use this for initialization
	void Start ()
	{
		bg = GameObject.Find ("booksBg").guiTexture;
		bText = GameObject.Find ("booksText").guiText;

		Utils.ResizeGUITexturesInGroup(
			gameObject, 
			WigoGame.scrHeight);

		float h,w,x,y;
		h = bg.pixelInset.height;
		w = bg.pixelInset.width;
		x = Screen.width / 2 - w / 2;
		y = Screen.height / 2 - h / 2;
		bg.pixelInset = new Rect (x,y,w,h);
		bText.pixelOffset = new Vector2 (Screen.width / 2, y + h * 7 / 8);
		bText.fontSize = Utils.ScaledFontSize (bText.fontSize);

		hide();
	}

	// Update is called once per frame
	void Update ()
	{
		if (isVisible==false)
			return;

		bool pressed = false;
		pressed |= Input.GetButtonDown("Fire1");
		pressed |= Input.GetButtonDown("Fire2");
		pressed |= Input.GetButtonDown("Jump");

		if (pressed==true)
		{
			SoundEffects.Instance.PlayCoin();
			hide();
		}
	}

	void OnDestroy()
	{
		menu = null;
	}

	public void show()
	{
		enabled = true;

		// The heading, then a line for each text marked as viewed.
		TextItems.txt.setId (TEXT.bookOp);
		string list = TextItems.txt.text;
		foreach (TextItem item in WigoGame.te.Texts)
		{
			if (item.viewed)
			{
				TextItems.txt.setId (item.id);
				list += "\n" + TextItems.txt.title;
			}
		}
		bText.text = list;
		WigoController.wigo.allowAction = false;
		WigoController.wigo.allowMove=false;
		WigoController.wigo.stopWalk();

		gameObject.SetActive (true);
		isVisible = true;
	}

	public void hide()
	{
		// Control returns only when no text, message or pause menu is still showing.
		bool allow = !(MainText.txt.isVisible ||
						MsgText.msg.isVisible ||
						PauseMenu.menu.isVisible);

		WigoController.wigo.allowAction = allow;
		WigoController.wigo.allowMove = allow;

		isVisible = false;
		gameObject.SetActive (false);
		enabled = false;
	}
}
