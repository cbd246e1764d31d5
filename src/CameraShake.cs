using UnityEngine;

/// <summary>
/// Shakes its camera from side to side for shakeTime seconds after start2Shake, then puts it back
/// where it was.
/// </summary>
public class CameraShake : MonoBehaviour {
	public float shakeTime = 0.5f;
	public float shakeAmount = 0.1f;
	private float timePassed;
	private bool shaking;
	private Vector3 origin;

	void Update () {
		if(!shaking) return;
		timePassed += Time.deltaTime;
		if(timePassed >= shakeTime) {
			transform.position = origin;
			shaking = false;
			return;
		}
		// Swings to the other side of its place each frame.
		shakeAmount = -shakeAmount;
		transform.position = origin + new Vector3(shakeAmount, 0f, 0f);
	}

	public void start2Shake () {
		// A shake already running keeps the place it started from.
		if(!shaking) origin = transform.position;
		timePassed = 0f;
		shaking = true;
	}
}
