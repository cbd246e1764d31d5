/*
 * Keeps one music player alive across scene loads: the first instance becomes Instance and
 * persists, and later ones leave it unchanged. Play never restarts a track that is already
 * playing.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class InsideMusic : MonoBehaviour {
	static InsideMusic instance;
	
	public static InsideMusic Instance { get { return instance; } }
	
	void Awake () {
		
		Debug.Log ("instance = "+this);

		if (instance != null) {
			Debug.Log ("inside the instance != null if statement doing nothing");
			return; // Instance already set
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
	
	public void Play () {
		if(this.audio.isPlaying) {
			return;
		}
		this.audio.Play ();
	}
	
	public void Stop () {
		this.audio.Stop ();
	}
}
