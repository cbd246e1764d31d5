using UnityEngine;

/// <summary>
/// Mirrors the static bell sequence into a field each frame so it can be watched on the object.
/// </summary>
public class ObjListener : MonoBehaviour {
	public static string sequence = string.Empty;
	public string seq;

	void Update () {
		seq = sequence;
	}
}
