/*
 * Holds game-wide static state and settings. Awake copies the device flag and applies the saved
 * music block. Start hides the touch controls off-device and builds the path for the saved texts
 * file. The static methods then load, reset, save and mark dialog texts in te. PlayerPrefs
 * accessors hold the level, language and sound settings.
 */
using System.IO;
using UnityEngine;

public class WigoGame : MonoBehaviour {

	public static bool deviceMode;
	//----//
	public static int scrHeight = 128;
	public static int puzLvl = 1;
	public static int totalTexts = 40;
	private static string textsFileName = "texts.xml";
	public static bool isDemo = false;
	/// <summary>
	/// Awake copies this into the static deviceMode, which WigoController reads for input.
	/// </summary>
	private bool isDevice = true;	//para todas las builds, para tienda, replicar en Awake
	////////////////////
	public static bool backed = false;
	//----//
	private GameObject touchCtrls;
	private GameObject bgMusic;
	public static TextElements te;
	private static string fullPath;

	/// <summary>
	/// When the music block is 1, the title scene only mutes bgMusic, and other scenes disable its
	/// audio.
	/// </summary>
	void Awake() {
		deviceMode = isDevice;
		Application.targetFrameRate = -1;
			bgMusic = GameObject.Find ("bgMusic");
			if(bgMusic != null && getBlockMusic () == 1) {
				if(Application.loadedLevelName == "title") {
					bgMusic.audio.mute = true;
				}
				else {
					bgMusic.audio.enabled = false;
				}
			}
	}

	// Use this for initialization
	void Start()  {
			touchCtrls = GameObject.Find ("GUIControls");
			if(!deviceMode) { Utils.HideGUITexturesInGroup (touchCtrls); }
		// The texts file methods all use fullPath, so they depend on this Start having run.
		fullPath =  Path.Combine (Application.persistentDataPath, textsFileName);
	}

	/*********** DIALOG STUFF **************/

	private static void initializeTexts() {
		if(te == null) return;
		// Ids are 1-based, so index 0 gets id 1 and the last text gets id totalTexts.
		for(int i=0; i<totalTexts; i++) {
			te.Texts[i].id = i + 1;
			te.Texts[i].viewed = false;
		}
	}

	public static void clearTextsXml() {
		te = new TextElements(totalTexts);
		initializeTexts ();
		te.Save(fullPath);
		Debug.Log ("Guardado: " + fullPath);
	}
	
	public static void readTextsXml() {
		// A missing file gets a fresh, fully unviewed set, which is saved before returning.
		if(File.Exists(fullPath) == false) {
			clearTextsXml ();
			return;
		}
		te = TextElements.Load (fullPath);
		Debug.Log ("Cargado");
	}
	
	public static void writeTextsXml() {
		if(te == null) return;
		te.Save(fullPath);
		Debug.Log ("Guardado: " + fullPath);
	}

	public static void markTextAsViewed ( int _id ) {
		if(te == null) return;
		// The id is 1-based, so id 1 marks index 0.
		te.Texts[_id - 1].viewed = true;
	}

	/**********************************************/
	
	public static int getLvl() {
		// PlayerPrefs.GetInt returns 0 for an unset key, so a new install reads level 0. The same
		// holds for the getters below.
		return PlayerPrefs.GetInt ("lvl");
	}
	public static void setLvl(int _lvl) {
		PlayerPrefs.SetInt ("lvl", _lvl);
	}
	
	//--//
	
	public static int getLanguage() {
		return PlayerPrefs.GetInt ("language");
	}
	public static void setLanguage(int _lang) {
		PlayerPrefs.SetInt ("language", _lang);
	}

	//--//

	public static int getBlockMusic() {
		return PlayerPrefs.GetInt ("blkMusic");
	}
	public static void setBlockMusic(int _blockM) {
		PlayerPrefs.SetInt ("blkMusic", _blockM);
	}

	//--//
	
	public static int getBlockSound() {
		return PlayerPrefs.GetInt ("blkSound");
	}
	public static void setBlockSound(int _blockS) {
		PlayerPrefs.SetInt ("blkSound", _blockS);
	}
	
}
