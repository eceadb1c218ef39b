/*
 * Base row for aRepeatingScroll; subclasses override IsBeingShown to redraw for a row index and
 * Effect to play follow-up animation.
 */
using UnityEngine;
using calvovo;

public class aRepeatingScrollPart : MonoBehaviour {

	public float height;

	private void Start() {
	}
	
	private void Update() {
	}

	public virtual void IsBeingShown(int index, bool refresh) {
	}

  public virtual void Effect(int style) {}
}
