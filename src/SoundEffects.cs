/*
 * Plays the game's one-off sound effects through a static Instance handle. Each named Play method
 * passes its clip to MakeSound. PlayMySound and PlayMySoundOneShot play through an AudioSource
 * supplied by the caller instead. All of them skip playback when WigoGame's block-sound flag is 1.
 */
using UnityEngine;

public class SoundEffects : MonoBehaviour
{
	public static SoundEffects Instance;			//To Implement Singleton Pattern

	public AudioClip bip;							//click
	
	public AudioClip coin;							//Treasure & Resource events sounds
	public AudioClip coin2;							//other events sounds
	public AudioClip unLock1;						// door unlock1
	public AudioClip splashScr;						// splash screen
	public AudioClip upEntrance;					// up entrance
	public AudioClip error;							// error
    public AudioClip lader1;
    public AudioClip ballStop;
																
	void Awake(){
		// A second instance logs an error but still takes over the handle.
		if (Instance!=null)
			Debug.LogError("Multiple instances of SoundEffects!");
		Instance = this;
	}
	
	void OnDestroy()
	{
		// Clearing the handle leaves callers such as the menus above with a null Instance once
		// this object is gone.
		Instance = null;
	}
	
	public void PlayBip()				{MakeSound(bip);}
	
	public void PlayCoin()				{MakeSound(coin);}
	public void PlayCoin2()				{MakeSound(coin2);}
	public void PlayUnlock1()			{MakeSound(unLock1);}
	public void PlaySplashScr()			{MakeSound(splashScr);}	
	public void PlayUpEntrance()		{MakeSound(upEntrance);}	
	public void PlayError()				{MakeSound(error);}
    public void PlayLader1()            { MakeSound(lader1); }
    public void PlayBallStop()          { MakeSound(ballStop); }

	public void PlayMySound(AudioSource _audio)
	{
		if (WigoGame.getBlockSound()==1)
			return;
		_audio.Play();
	}

	public void PlayMySoundOneShot(AudioSource _audio,AudioClip _clip,float _volume)
	{
		if (WigoGame.getBlockSound()==1)
			return;
		_audio.PlayOneShot(_clip, _volume);
	}

	/// <summary>
	/// Only a flag of exactly 1 mutes. PlayClipAtPoint plays the clip at this object's position
	/// rather than through a source attached to it.
	/// </summary>
	void MakeSound(AudioClip _originalClip)
	{
		if (WigoGame.getBlockSound()==1)
			return;
		AudioSource.PlayClipAtPoint(_originalClip, transform.position);
	}
}
