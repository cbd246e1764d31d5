using UnityEngine;

/// <summary>
/// Listens to the level's items and reveals the exit once they are solved: where a solution is set,
/// when the bell sequence equals it (a full wrong sequence is cleared with the error sound);
/// elsewhere when every Turner and TurnerAnim it is given is on. The sequence is also mirrored into
/// a field each frame so it can be watched on the object.
/// </summary>
public class ObjListener : MonoBehaviour {
	public static string sequence = string.Empty;
	public string seq;
	public string solution = string.Empty;
	public Turner[] turners = new Turner[0];
	public TurnerAnim[] turnerAnims = new TurnerAnim[0];

	void Start () {
		sequence = string.Empty;
	}

	void Update () {
		seq = sequence;
		if(solution != string.Empty) {
			checkSequence ();
		}
		else if(allTurnedOn ()) {
			NextLvl.exit.show ();
		}
	}

	private void checkSequence () {
		if(sequence == solution) {
			NextLvl.exit.show ();
		}
		else if(sequence.Length >= solution.Length) {
			sequence = string.Empty;
			SoundEffects.Instance.PlayError ();
		}
	}

	private bool allTurnedOn () {
		foreach(Turner t in turners) {
			if(!t.turnedOn) return false;
		}
		foreach(TurnerAnim t in turnerAnims) {
			if(!t.turnedOn) return false;
		}
		return true;
	}
}
