/*
 * Fans items out around this transform. Begin resets them to initPosition and reveals one more
 * every itemDelay while every shown item orbits at speed degrees per second. End hides them one by
 * one from index 0 while the rest keep orbiting.
 */
using UnityEngine;

public class BoostSelection : MonoBehaviour {
	public float itemDelay = 0.1f;

	public Transform[] items;
	public Vector3 initPosition;
	public float speed = 100f;

	private bool shouldStop;
	private int stopIndex, beginIndex;
	private float beginDelay, stopDelay;
	private bool shouldUpdate;

	public void Begin() {
		for (int c = 0; c < items.Length; c++) {
			items[c].gameObject.SetActive(false);
			items[c].localPosition = initPosition;
		}
		gameObject.SetActive(true);

		shouldStop = false;
		beginIndex = 0;
		beginDelay = itemDelay;
		items[0].gameObject.SetActive(true);
		shouldUpdate = true;
	}
	public void End() {
		shouldStop = true;
		stopIndex = 0;
		stopDelay = itemDelay;
	}

	void Update() {
		if (!shouldUpdate) {
			return;
		}

		if (shouldStop) {
			// Items above stopIndex keep turning; the one at stopIndex stands still until its
			// delay runs out and it is hidden.
			for (int c = items.Length-1; c > stopIndex; c--) {
				items[c].RotateAround(transform.position, Vector3.forward, Time.deltaTime * speed);
			}
			if (stopIndex < items.Length) {
				stopDelay -= Time.deltaTime;
				if (stopDelay <= 0) {
					items[stopIndex].gameObject.SetActive(false);
					++stopIndex;
					stopDelay += itemDelay;
				}
			}
		}
		else {
			items[0].RotateAround(transform.position, Vector3.forward, Time.deltaTime * speed);
			for (int c = beginIndex; c > 0; c--) {
				items[c].RotateAround(transform.position, Vector3.forward, Time.deltaTime * speed);
			}
			if (beginIndex < items.Length-1) {
				beginDelay -= Time.deltaTime;
				if (beginDelay <= 0) {
					++beginIndex;
					items[beginIndex].gameObject.SetActive(true);
					items[beginIndex].localPosition = initPosition;
					// The time past zero becomes rotation: a beginDelay of -0.02 at speed 100
					// starts the new item 2 degrees ahead.
					items[beginIndex].RotateAround(transform.position, Vector3.forward, -beginDelay * speed);
					beginDelay += itemDelay;
				}
			}
		}
	}
}
