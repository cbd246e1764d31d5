using UnityEngine;
/// <summary>
/// Toggle that swaps between two sprites; starts as turnedOn is set.
/// </summary>
public class Turner : MonoBehaviour, IFActioner
{
	public Sprite on;
	public Sprite off;
	public bool turnedOn;
	private SpriteRenderer srend;

	// Use this for initialization
	void Start () {
		this.srend = this.GetComponent<SpriteRenderer>();
		this.turnObj (this.turnedOn);
	}

	public void turnObj(bool _turn) {
		turnedOn = _turn;
		if(this.turnedOn) {
			srend.sprite = this.on;
		} else {
			srend.sprite = this.off;
		}
	}

	public void wigoAction ()
	{
		turnedOn = !this.turnedOn;
		this.turnObj (this.turnedOn);
	}
	
}
