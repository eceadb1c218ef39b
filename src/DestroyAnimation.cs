/*
 * Destroys the GameObject it is attached to when DestroyObject runs.
 */
using UnityEngine;

public class DestroyAnimation : MonoBehaviour {
	void DestroyObject() {
		Destroy (gameObject);
	}
}
