/*
 * Controls a level's exit, which stays hidden until the puzzle is solved or the level was already
 * passed; when the player then touches it, it unlocks and loads the next level. show briefly cuts
 * to the exit camera and plays the appear animation, and Update's timers cut back to the player
 * camera. On level 11, touching the exit instead starts a warp that loads the outTower scene after
 * afterWarpTime seconds.
 */
using UnityEngine;

public class NextLvl : MonoBehaviour {
	private Animator anim;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy so other scripts can reach the current scene's exit.
	/// </summary>
	public static NextLvl exit;
	private bool visible;
	
	private SpriteRenderer srend;
	
	public float showTime = 0.5f;
	public float cameraChangeTime = 0.5f;
	
	public Camera wigoCamera;
	public Camera exitCamera;

	private float time2Show;
	private float time2Camera;
	private bool showExit;
	private bool backCamera;

	public float afterWarpTime = 5f;
	private float timePassed;
	private bool warpSound;
	private float warpTimePassed;
	
	private bool entered;
	
	void Awake () {
		NextLvl.exit = this;
	}

	// Use this for initialization
	void Start () {
		anim = this.gameObject.GetComponent<Animator>();
		
		srend = this.GetComponent<SpriteRenderer>();
		srend.enabled = false;
		
		// A level counts as passed when stored progress is beyond this puzzle level, for example
		// progress 5 on puzzle level 3, so the exit opens at once.
		if(lvlPassed ()) {
			showOpened();
		}
	}

	void Update () {
		timePassed += Time.deltaTime;
		if(showExit) {
			time2Show += Time.deltaTime;
		}
		
		// Clears the appear flag after one second even if showTime is set longer.
		if(showExit && time2Show >= 1f) {
			anim.SetBool("appear",false);
		}

		// Once showTime has passed, the appear phase ends and the countdown back to the player
		// camera starts.
		if(time2Show >= showTime && showExit) {
			anim.SetBool("appear",false);
			backCamera = true;
			showExit = false;
		}

		if(backCamera) {
			time2Camera += Time.deltaTime;
		}

		if(time2Camera >= cameraChangeTime && backCamera) {
			wigoCamera.enabled = true; 
			exitCamera.enabled = false;
			backCamera = false;
		}

		if(warpSound) {
			warpTimePassed += Time.deltaTime;
			if(warpTimePassed >= afterWarpTime) {
				warpSound = false;
				Application.LoadLevel("outTower");
			}
		}

		// Refreshed every frame, so an exit enabled by show can be entered from the next frame on.
		checkVisible ();
	}
	
	private bool lvlPassed() {
		int puzl = WigoGame.puzLvl;
		int lvl = WigoGame.getLvl ();
		
		if(puzl < lvl) {
			return true;
		}
		return false;
	}
	
	private void checkVisible() {
		this.visible = this.GetComponent<SpriteRenderer>().enabled;
	}
	
	//******************** <Trigger Events> ***************************
	void OnTriggerEnter2D (Collider2D _collider) {
		WigoController wigo = _collider.gameObject.GetComponent<WigoController>();
		if(wigo == null) {
			return;
		}
		
		// Together these checks let only the player, only a shown exit and only the first contact
		// start a level change.
		if(!visible) {
			return;
		}
		
		if(entered) {
			return;
		}
		
		entered = true;
		
		nextLvl ();
	}
	//********************* </Trigger Events> *************************

	void OnDestroy () {
		NextLvl.exit = null;
	}

	public void show() {
		if (this.srend.enabled) {
			return;
		}

		// Level 11's exit skips the camera cut and the appear animation.
		if(WigoGame.puzLvl == 11) {
			showWarp ();
			return;
		}

		exitCamera.enabled = true;
		wigoCamera.enabled = false;
		CameraShake cs = exitCamera.GetComponent<CameraShake>();
		cs.start2Shake();
		srend.enabled = true;
		anim.SetBool("appear",true);
		showExit = true;
	}

	private void showWarp() {
		srend.enabled = true;
		SoundEffects.Instance.PlayUnlock1();
	}
	
	public void showOpened() {
		srend.enabled = true;
		visible = true;
	}
	
	public void hide() {
		srend.enabled = false;
	}
	
	private void nextLvl () {
		int lvl = WigoGame.puzLvl;
		
		WigoGame.backed = false;
		
		SoundEffects.Instance.PlayLader1();
		
		WigoGame.writeTextsXml ();

		if(lvl == 1) {
			// Progress rises only when this is the furthest level reached: replaying level 2 with
			// progress 5 loads lvl03 and leaves progress at 5.
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(2);
			}
			Application.LoadLevel("lvl02");
		} else if(lvl == 2) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(3);
			}
			Application.LoadLevel("lvl03");
		} else if(lvl == 3) {
			// The demo ends after level 3 without raising progress.
			if(WigoGame.isDemo) {
				Application.LoadLevel("demoEnding");
				return;
			}
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(4);
			}
			Application.LoadLevel("lvl04");
		} else if(lvl == 4) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(5);
			}
			Application.LoadLevel("lvl05");
		} else if(lvl == 5) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(6);
			}
			Application.LoadLevel("lvl06");
		} else if(lvl == 6) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(7);
			}
			Application.LoadLevel("lvl07");
		} else if(lvl == 7) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(8);
			}
			Application.LoadLevel("lvl08");
		} else if(lvl == 8) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(9);
			}
			Application.LoadLevel("lvl09");
		} else if(lvl == 9) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(10);
			}
			Application.LoadLevel("lvl10");
		} else if(lvl == 10) {
			if(WigoGame.getLvl () == WigoGame.puzLvl) {
				WigoGame.setLvl(11);
			}
			Application.LoadLevel("lvl11");
		} else if(lvl == 11) {
			// END THE GAME !!!
			if(this.audio != null) {
				SoundEffects.Instance.PlayMySound(this.audio);
			}
			// Set before the lookups below, so the outTower load happens even when wife1 or gurl1
			// is not found.
			warpSound = true;
			GameObject wife= GameObject.Find("wife1");
			GameObject girl= GameObject.Find("gurl1");
			if(wife == null) {
				return;
			}
			if(girl == null) {
				return;
			}
			WigoController.wigo.renderer.enabled = false;
			wife.renderer.enabled = false;
			girl.renderer.enabled = false;
		}
	}
}
