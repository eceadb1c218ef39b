/*
 * Turns target off and on in a loop chained through ObjectController.CallBack: off after delay,
 * hidden for offTime, then shown for onTime.
 */
using UnityEngine;

public class BlinkScript : MonoBehaviour {
	public Transform target;
	public float delay, onTime, offTime;

	void Awake () {
		ObjectController.Default.CallBack (gameObject, "BlinkOff", delay);
	}

	void BlinkOff() {
		target.gameObject.SetActive (false);
		ObjectController.Default.CallBack (gameObject, "BlinkOn", offTime);
	}

	void BlinkOn() {
		target.gameObject.SetActive (true);
		// After Stop, the loop ends with target shown.
		if (!shouldStop) {
			ObjectController.Default.CallBack (gameObject, "BlinkOff", onTime);
		}
	}

	private bool shouldStop;
	public void Stop() {
		shouldStop = true;
	}
}
