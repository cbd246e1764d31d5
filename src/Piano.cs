/*
 * Plays this object's own audio through SoundEffects when acted on.
 */
using UnityEngine;

public class Piano : MonoBehaviour, IFActioner {
	public void wigoAction ()
	{
		SoundEffects.Instance.PlayMySound(this.audio);
	}
	
}
