/*
 * Fades a ring of orbiting sprites in and out. Phase -1 means never reset, 0 hidden, 1 fading in,
 * 2 fully shown and 3 fading out. Begin and End move between these phases, and Update turns each
 * item at its own randomized speed while alpha changes by 2 per second, so a full fade takes 0.5
 * s.
 */
using UnityEngine;

public class BoostSelection2 : MonoBehaviour {
	public float itemDelay = 0.1f;
	public float speedRandomness = 0.1f;

	public SpriteRenderer[] items;
	public Vector3 initPosition;
	public float[] orbSpeed;
	private float[] speed;
	private bool shouldUpdate;
	private int phase = -1;
	private float phaseValue;

	public void Reset() {
		phaseValue = 0;
		for (int c = 0; c < items.Length; c++) {
			items[c].transform.localPosition = initPosition;
			items[c].color = new Color(1,1,1,phaseValue);
		}

		speed = new float[orbSpeed.Length];
		for (int c = 0; c < speed.Length; c++) {
			// With orbSpeed 100 and speedRandomness 0.1 the speed lands between 90 and 110; Update
			// reads speed by item index.
			speed[c] = orbSpeed[c] * (1 + Random.Range(-speedRandomness, speedRandomness));
		}

		gameObject.SetActive(false);
		phase = 0;
		shouldUpdate = false;
	}

	public void Begin() {
		if (phase == 2) {
			return;
		}
		else if (phase > 0) {
			// Calling Begin during a fade-out resumes fading in from the current alpha.
			phase = 1;
			return;
		}
		else if (phase == -1) {
			Reset();
		}
		gameObject.SetActive(true);
		shouldUpdate = true;
		phase = 1;
	}
	public void End() {
		if (phase > 0) {
			phase = 3;
		}
	}

	void Update() {
		if (!shouldUpdate) {
			return;
		}

		if (phase > 0) {
			for (int c = 0; c < items.Length; c++) {
				items[c].transform.RotateAround(transform.position, Vector3.forward, Time.deltaTime * speed[c]);
			}
		}

		bool shouldChangeColor = false;
		if (phase == 1) {
			phaseValue += Time.deltaTime * 2;
			if (phaseValue > 1) {
				phaseValue = 1;
				phase = 2;
			}
			shouldChangeColor = true;
		}
		else if (phase == 3) {
			phaseValue -= Time.deltaTime * 2;
			if (phaseValue < 0) {
				phaseValue = 0;
				phase = 0;
				Reset();
			}
			shouldChangeColor = true;
		}

		if (shouldChangeColor) {
			for (int c = 0; c < items.Length; c++) {
				items[c].color = new Color(1,1,1,phaseValue);
			}
		}
	}
}
