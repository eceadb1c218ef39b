/*
 * Enabled keeps a flag and switches the GameObject on or off to match it.
 */
using UnityEngine;

public class aBranch : MonoBehaviour {

	protected bool isEnabled;
	public virtual bool Enabled {
		get { return isEnabled; }
		set {
			isEnabled = value;
			gameObject.SetActive (isEnabled);
		}
	}
	
}
