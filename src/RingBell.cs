/*
 * A bell the player can ring: each ring plays the animation and a strong, middle or weak clip. On
 * puzzle level 9 it also appends 3, 2 or 1 to the shared sequence, up to three digits, for
 * ObjListener to check.
 */
using UnityEngine;
public class RingBell : MonoBehaviour, IFActioner {
	private Animator anim;
	public bool isStrong = false;
	public bool isMiddle = false;
	public bool isWeak = false;
	
	public AudioClip aStrong;
	public AudioClip aMiddle;
	public AudioClip aWeak;
	
	private float timePassed;
	private bool activated;

	void Start () {
		// get the animator component
		this.anim = this.gameObject.GetComponent<Animator> ();
		this.anim.enabled = false;
	}
	
	void Update () {
		timePassed += Time.deltaTime;
		// The animator is disabled again once more than one second has passed since the last ring;
		// ringing again restarts that count.
		if((timePassed > 1f) && activated) {
			anim.enabled = false;
			activated = false;
		}
	}

	public void wigoAction ()
	{
		if(WigoGame.puzLvl == 9 && ObjListener.sequence.Length < 3) {
			if(isStrong) {
				ObjListener.sequence += "3";
			} else if (isMiddle) {
				ObjListener.sequence += "2";
			} else if (isWeak) {
				ObjListener.sequence += "1";
			}
		}

		if(!anim.enabled) {
			
			anim.enabled = true;
		}
		anim.Play ("ringBell");
		activated = true;
		timePassed = 0f;
		
		if(isStrong) {
			SoundEffects.Instance.PlayMySoundOneShot(this.audio, aStrong, 0.5f);
		} else if(isMiddle) {
			SoundEffects.Instance.PlayMySoundOneShot(this.audio, aMiddle, 0.5f);
		} else if(isWeak) {
			SoundEffects.Instance.PlayMySoundOneShot(this.audio, aWeak, 0.5f);
		}
	}
	
}
