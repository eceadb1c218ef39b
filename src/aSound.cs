/*
 * Logs a warning on Awake when no audio clip is assigned.
 */
using UnityEngine;

public class aSound : MonoBehaviour {
	public AudioClip audioClip;

	void Awake() {
		if(audioClip == null) {
			Debug.LogWarning(name + "<aSound> is missing an audioClip");
		}
	}

	public void Run(int loopCount) {
		
	}
}
