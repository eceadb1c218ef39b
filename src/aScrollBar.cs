using UnityEngine;

/// <summary>
/// A volume bar of the audio menu: a knob that slides along the bar, from 0 at its left end to 1 at
/// its right end. A drag along the bar moves the knob by as much and reports the new value to AppController.DidScrollTo with this
/// bar's index (1 music, 2 sound). The bar is an aMenuElement, so it needs a BoxCollider on the
/// interface layer.
/// </summary>
public class aScrollBar : aMenuElement {

	public int index;
	public Transform knob;
	/// <summary>
	/// Distance from the left end to the right end, centred on the bar (the knob's parent).
	/// </summary>
	public float length = 4f;

	private float pos;
	private bool isDragging;

	public void SetPos(float pos) {
		this.pos = Mathf.Clamp01(pos);
		knob.localPosition = new Vector3((this.pos - 0.5f) * length, knob.localPosition.y, knob.localPosition.z);
	}

	public override void DidPress(bool inside) {
		isDragging = inside;
	}

	public override void DidRelease(bool inside) {
		isDragging = false;
	}

	public override void DidSwipe(Vector3 move) {
		if (!isDragging) {
			return;
		}
		SetPos(pos + move.x / length);
		AppController.Default.DidScrollTo(index, pos);
	}
}
