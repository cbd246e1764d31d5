/*
 * Acts as an action probe that follows the player, WigoController.wigo. When an action starts, it
 * shoots out in the facing direction. If it hits a tagged item with an IFActioner, it calls
 * wigoAction on it. It snaps back to the player when it goes farther than offset or after it
 * triggers an item.
 */
using UnityEngine;

public class WRef : MonoBehaviour {
	
	public static WRef wref;
	public float offset = 1f;
	public float speed = 5f;
	public GameObject touchingItem;
	private Vector2 movement;
	private bool actioned = false;
	
	void Awake() {
		wref = this;
	}
	
	/// <summary>
	/// While idle, the probe is pinned to the player's position each physics step. checkDist then
	/// cancels any launch that has travelled more than offset.
	/// </summary>
	void FixedUpdate() {
		if(actioned == false) checkRefPos ();
		checkDist ();
		rigidbody2D.velocity = movement;
	}

	/**************** Actions methods **********/
	
	public void gameAction() {
		resetMove ();
		actioned = true;
		Vector2 dir;
		if(WigoController.wigo.facingE) dir = new Vector2(1f, 0f);
		else if(WigoController.wigo.facingW) dir = new Vector2(-1f, 0f);
		else if(WigoController.wigo.facingN) dir = new Vector2(0f, 1f);
		else dir = new Vector2(0f, -1f);
		movement = dir * speed;
	}
	
	/*******************************************/
	
	private void checkDist () {
		Vector2 wigoPos = WigoController.wigo.transform.position;
		float dist = Vector2.Distance(wigoPos, transform.position);
		if(dist > offset) {
			resetMove ();
		}
	}
	
	private void resetMove () {
		movement = new Vector2(0f, 0f);
		rigidbody2D.velocity = new Vector2(0f, 0f);
		checkRefPos ();
		actioned = false;
	}
	
	private void checkIfTouching () {
		if(touchingItem == null) {
			Debug.Log ("no toca");   
		}
		else {
			Debug.Log ("toca");  
		}
	}
	
	private void checkRefPos () {
		Vector2 dirWigo = WigoController.wigo.transform.position;
		this.transform.position = dirWigo;
	}

	/*******************************************/

	void OnTriggerEnter2D(Collider2D _collider) {
		// Only objects tagged "Items" that have an IFActioner component react. The probe then
		// returns at once, so one launch triggers at most one item.
		if(_collider.gameObject.tag != "Items") return;
		
		IFActioner itemActionable = (IFActioner)_collider.GetComponent(typeof(IFActioner));
		
		if(itemActionable == null) return;
		itemActionable.wigoAction ();
		resetMove ();
	}
	
}
