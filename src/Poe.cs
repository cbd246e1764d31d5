/*
 * Moves a character in one of four directions, picking a new one about every two seconds and never
 * the same one twice in a row. Update chooses the direction and builds the movement vector, and
 * FixedUpdate applies it as the rigidbody's velocity and flips the sprite to face left or right.
 * Clearing allowMove stops the character and freezes its facing.
 */
using System;
using UnityEngine;

public class Poe : MonoBehaviour
{
	public bool allowMove = true;
	public float walkSpeed = 2f;
	
	
	public Vector2 direction = new Vector2(-1,0);
	
	public bool moveLeft;
	public bool isMoving;
	public Vector2 curPos;
	private Vector2 movement;
	private bool rounded;
	private int curSecond;
	private int lastSecond;
	private float timePassed;
	private int lastMove = -1;

	void Start() {
		curPos = this.transform.position;
		// Starts below any rounded time, so the first frame, whose time rounds to 0, already picks
		// a direction.
		lastSecond = -1;
	}

	//**************************************************************************************
	//*************** < MONOBEHAVIOURS IMPLEMENTATIONS > ************************************
	void Update() {
		timePassed += Time.deltaTime;
		
		curSecond = Mathf.RoundToInt (timePassed);
		// Fires once each time the rounded time reaches a new even value: 0, 2, 4 and so on.
		if(curSecond % 2 == 0 && curSecond != lastSecond) {
			changeDirection();
			lastSecond = curSecond;
		}
		
		if(allowMove) {
			this.movement = new Vector2(this.walkSpeed * this.direction.x, this.walkSpeed * this.direction.y);
		} else {
			this.movement = new Vector2(0,0);
		}
	}

	void FixedUpdate() {
		this.rigidbody2D.velocity = this.movement;
		
		checkMoveLeft();
		
		if(this.moveLeft) {
			flip(-1f);
		} else {
			flip(1f);
		}
	}
	//********************** < /MONOBEHAVIOURS IMPLEMENTATIONS > *******************************
	//*******************************************************************************************
	
	
	//*****************************************************************
	//************************* < PRIVATE > ***************************
	private void changeDirection () {
		int rand;
		do {
			// Integer Range excludes its maximum, giving 1 to 4; the loop redraws until the pick
			// differs from the previous one.
			rand = UnityEngine.Random.Range(1,5);
		}while(rand == lastMove);
		
		if(rand == 1) {
			direction.x = 1f;
			direction.y = 0f;
		}
		if(rand == 2) {
			direction.x = -1f;
			direction.y = 0f;
		}
		if(rand == 3) {
			direction.x = 0f;
			direction.y = 1f;
		}
		if(rand == 4) {
			direction.x = 0f;
			direction.y = -1f;
		}
		
		lastMove = rand;
	}
	
	private void checkMoveLeft() {
		// Vertical moves have x 0, so they count as not moving left and the sprite faces right.
		if(this.direction.x < 0)
			this.moveLeft = true;
		else
			this.moveLeft = false;
	}

	/***
	 * Function: flip
	 * 
	 * Change the scale of the x axis to its negative value.
	 */
	private void flip (float _xValue) {
		if(!allowMove) {
			return;
		}
		
		Vector3 tempV = this.transform.localScale;
		if(_xValue < 0) {
			// Only the sign of the x scale changes; its size is kept.
			tempV.x = Mathf.Abs (tempV.x) *-1;
		} else if(_xValue > 0) {
			tempV.x = Mathf.Abs (tempV.x);
		}
		
		this.transform.localScale = tempV;
	}

	//************************* </PRIVATE> ****************************
	//*****************************************************************
}
