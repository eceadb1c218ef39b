/*
 * Shows a progress wheel by lighting its trailing slices and hides the whole wheel when progress
 * is zero or less; the question mark is toggled on its own.
 */
using UnityEngine;

public class ProgressWheelScript : MonoBehaviour {

	public Transform[] progressSlices;
	public Transform questionMark;

	public void Set(int progress) {
		if (progress <= 0) {
			gameObject.SetActive(false);
		} else {
			gameObject.SetActive(true);

			if (progress > progressSlices.Length) progress = progressSlices.Length;
			// e.g. with 5 slices and progress 2, slices 0 to 2 are off and 3 to 4 are on; progress
			// above 5 lights them all.
			for (int i = 0; i < (progressSlices.Length-progress); i++) {
				progressSlices[i].gameObject.SetActive(false);
			}
			for (int i = (progressSlices.Length-progress); i < progressSlices.Length; i++) {
				progressSlices[i].gameObject.SetActive(true);
			}
		}
	}

	public void ShowMark(bool visible) {
		questionMark.gameObject.SetActive(visible);
	}
}
