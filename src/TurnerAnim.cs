/*
 * A switch whose on state drives the Animator's isOn flag; acting on it flips the state unless
 * allowTurn is cleared.
 */
using UnityEngine;
public class TurnerAnim : MonoBehaviour, IFActioner
{
	private Animator anim;

	public bool  turnedOn;
	public bool  allowTurn = true;
	
	// Use this for initialization
	void Start () {
		this.anim = this.gameObject.GetComponent<Animator> ();
	}
	
	public void turnObj(bool _turn) {
		turnedOn = _turn;
		this.anim.SetBool("isOn",turnedOn);
	}
	
	public void wigoAction ()
	{
		if(!allowTurn) {
			return;
		}
		turnedOn = !this.turnedOn;
		this.turnObj (this.turnedOn);
	}
	
}
