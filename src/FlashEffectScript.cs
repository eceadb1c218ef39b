/*
 * Begin starts a loop chained through ObjectController.CallBack: every 2 s painter dims to alpha
 * 0.2 and back, twice, at 0.1 s per step.
 */
using UnityEngine;

public class FlashEffectScript : MonoBehaviour {
	
	public SpriteRenderer painter;
	private int state;
	
	public void Begin() {
		state = 1;
		ObjectController.Default.CallBack (gameObject, "BlinkOff", 2);
	}
	public void End() {
		state = 0;
	}
	
	void BlinkOff() {
		// State is checked only here, so a double flash already under way still finishes after
		// End.
		if (state != 1) {
			return;
		}
		painter.color = new Color(1, 1, 1, 0.2f);
		ObjectController.Default.CallBack (gameObject, "BlinkOn", 0.1f);
	}
	
	void BlinkOn() {
		painter.color = new Color(1, 1, 1, 1f);
		ObjectController.Default.CallBack (gameObject, "BlinkOff2", 0.1f);
	}
	void BlinkOff2() {
		painter.color = new Color(1, 1, 1, 0.2f);
		ObjectController.Default.CallBack (gameObject, "BlinkOn2", 0.1f);
	}
	void BlinkOn2() {
		painter.color = new Color(1, 1, 1, 1f);
		ObjectController.Default.CallBack (gameObject, "BlinkOff", 2);
	}
}
