/*
 * Drives the player character. Each frame it reads input and sets the velocity, walk animations,
 * facing flags and sprite mirroring. The facing flags decide where WRef launches on an action and
 * which action clip plays. A static wigo reference lets other code reach it, and it is cleared on
 * destroy.
 */
using UnityEngine;

public class WigoController : MonoBehaviour {

	public static WigoController wigo;
	public float speed = 5f;
	public float speedStd = 5f;
	public bool allowAction = true;
	public bool allowMove = false;
	public bool moved = false;
	public bool isMoving = false;
	public bool facingN = false;
	public bool facingS = false;
	public bool facingE = false;
	public bool facingW = false;
	public bool isAlive = true;
	//posiciones
	public Vector2 curPos;
	private Animator anim;
	private GameObject aU;
	private GameObject aD;
	private GameObject aR;
	private GameObject aL;
	private GameObject joystickButton;
	private GameObject actionButton;
	private Vector2 movement;
	private float movHor = 0f;
	private float movVer = 0f;

	void Awake() {
		wigo = this;
		anim = this.gameObject.GetComponent<Animator>();
	}

	void Start () {
		speed = speedStd;
		movHor = 0f;
		movVer = 0f;
		curPos = transform.position;
		startFacing ();
	}

	/// <summary>
	/// Keyboard input is read only when not in deviceMode. Otherwise movHor and movVer come from
	/// moveHor and moveVer. The movement vector updates only while allowMove is true.
	/// </summary>
	void Update() {
		//GetAxisRaw entrega movimientos sin maraña
		bool actionButton = false;
		if(!WigoGame.deviceMode) {
			movHor = Input.GetAxisRaw ("Horizontal");
			movVer = Input.GetAxisRaw ("Vertical");
			actionButton = Input.GetButtonDown ("Fire1");
			actionButton |= Input.GetButtonDown ("Fire2");
			actionButton |= Input.GetButtonDown ("Jump");
		}
		if(actionButton == true) gameAction ();

		if(allowMove == true) movement = new Vector2 (movHor * speed, movVer * speed);
		moveAnimations ();
		flip (movHor);
	}
	
	/// <summary>
	/// isMoving still holds the previous step's result, so touchingItem is cleared only after real
	/// movement. checkMoving then refreshes isMoving.
	/// </summary>
	void FixedUpdate() {
		if(isAlive == false) return;
		if(allowMove == false) return;
		rigidbody2D.velocity = movement;

		//reset the touchingItem prop no empieza hablando un objeto automaticamente
		if (isMoving == true) WRef.wref.touchingItem = null;
		checkMoving ();
	}
	
	void OnDestroy() {
		wigo = null;
	}

	/// <summary>
	/// Horizontal input is checked last, so it wins the facing. For example, movVer 1 with movHor
	/// -1 ends with facingW.
	/// </summary>
	private void moveAnimations() {
		if(allowMove == false) return;
		if(movVer > 0f) {
			anim.SetBool("isWalkingN", true);
			moved = true;
			facingN = true;
			facingS = facingE = facingW = false;
		}
		else {
			anim.SetBool("isWalkingN", false);
		}
		if(movVer < 0f) {
			anim.SetBool("isWalkingS", true);
			moved = true;
			facingS = true;
			facingN = facingE = facingW = false;
		}
		else {
			anim.SetBool("isWalkingS", false);
		}
		if(movHor != 0f) {
			// East and west share the "isWalkingE" clip. flip mirrors the sprite for west.
			anim.SetBool("isWalkingE", true);
			moved = true;
			if(movHor < 0f) {
				facingW = true;
				facingN = facingS = facingE = false;
			}
			else {
				facingE = true;
				facingN = facingS = facingW = false;
			}
		}
		else {
			anim.SetBool("isWalkingE", false);
		}
	}

	public void moveHor (  float _val  ) {
		movHor = _val;
	}

	public void moveVer (  float _val  ) {
		movVer = _val;
	}

	public void stopWalk () {
		rigidbody2D.velocity = new Vector2 (0f, 0f);
		if(facingN) anim.SetBool("isWalkingN", false);
		if(facingS) anim.SetBool("isWalkingS", false);
		if(facingE || facingW) anim.SetBool("isWalkingE", false);
	}
	
	/// <summary>
	/// West plays the east idle clip. If no facing flag is set, no clip plays.
	/// </summary>
	public void startFacing() {
		if(facingN) { facingS = facingE = facingW = false; anim.Play ("wIdleN"); }
		if(facingS) { facingN = facingE = facingW = false; anim.Play ("wIdleS"); }
		if(facingE) { facingS = facingN = facingW = false; anim.Play ("wIdleE"); }
		if(facingW) { facingS = facingE = facingN = false; anim.Play ("wIdleE"); }
	}

	/// <summary>
	/// Compares the position with the one from the previous physics step, so isMoving means the
	/// character moved since the last FixedUpdate.
	/// </summary>
	private void checkMoving () {
		Vector2 pos = transform.position;
		if(pos != curPos) {
			isMoving = true;
		}
		else {
			isMoving = false;
		}
		curPos = transform.position;
	}

	/**************** Actions methods *********/

	public void allowMovement ( bool _allow ){
		allowMove = _allow;
	}

	/// <summary>
	/// When allowAction is false, the whole action is skipped, including the probe launch, the clip
	/// and the sound.
	/// </summary>
	public void gameAction() {
		if(allowAction == false) return;
		WRef.wref.gameAction ();

		if(facingE || facingW) anim.Play ("wActionE");
		if(facingN) anim.Play ("wActionN");
		if(facingS) anim.Play ("wActionS");
		SoundEffects.Instance.PlayMySound (audio);
	}

	/// <summary>
	/// The isAlive guard ignores repeated calls. The object is destroyed after 2 s, which clears
	/// the static wigo reference through OnDestroy.
	/// </summary>
	public void death() {
		if(isAlive == false) return;
		isAlive = false;
		anim.SetBool ("isDead", true);
		Destroy (this.gameObject, 2f);
	}

	/*******************************************/

	private void flip(float _xValue) {
		if(allowMove == false) return;
		Vector3 tempScale = transform.localScale;
		if(_xValue < 0) {
			tempScale.x = Mathf.Abs(tempScale.x) * -1;
		}
		else if(_xValue > 0) {
			tempScale.x = Mathf.Abs(tempScale.x);
		}
		transform.localScale = tempScale;
	}

}
