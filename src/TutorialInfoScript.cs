/*
 * Runs the same show, blink and hide cycle as the chat message, but slides in from 12 units right
 * at y -3.5, with no professor and slower blinks. Show stores the latest type, and DidShow or
 * BlinkOn2 bring the text up to date through Reset.
 */
using UnityEngine;

public class TutorialInfoScript : MonoBehaviour {

	public TextMesh message;
	private int phase = 0, newType = -1, currentType = -1;

	public void Show(int type) {
		if (phase == 0) {
			phase = 1;
			message.text = string.Empty;
			gameObject.SetActive(true);
			// Places the panel off-screen to the right at once, so MoveTo starts from there.
			iTween.MoveUpdate (gameObject, new Vector3 (0 + 12, -3.5f, -4), 0f);
			iTween.MoveTo (gameObject, new Vector3 (0, -3.5f, -4), 1f);
			newType = type;
			ObjectController.Default.CallBack (gameObject, "DidShow", 1f);
		}
		else if (phase == 2) {
			newType = type;
			Reset();
		}
		else {
			// During the slide in or the blinks, the type waits for DidShow or BlinkOn2; a type
			// set during the slide out is not shown.
			newType = type;
		}
	}

	public void Hide() {
		if (phase == 0 || phase == 4) {
			return;
		}
		phase = 4;
		// Clearing currentType makes the next Show blink its text even when the type repeats.
		newType = -1;
		currentType = -1;
		iTween.MoveTo (gameObject, new Vector3 (0 + 12, -3.5f, -4), 1f);
		ObjectController.Default.CallBack (gameObject, "DidHide", 1f);
	}
	public void DidShow() {
		phase = 2;
		if (newType < 0) {
			currentType = -1;
			Hide();
		}
		else {
			Reset ();
		}
	}
	public void DidHide() {
		phase = 0;
		gameObject.SetActive(false);
		message.text = string.Empty;
	}

	public void Reset() {
		if (newType == currentType) {
			return;
		}
		currentType = newType;
		phase = 3;
		message.text = LanguageScript.GetText (LanguageScript.StringType.TutorialMessages, currentType);
		// Two blinks (phase 3): off after 0.4 s for 0.2 s, twice, then back to phase 2.
		ObjectController.Default.CallBack (gameObject, "BlinkOff1", 0.4f);
	}

	void BlinkOff1() {
		message.gameObject.SetActive (false);
		ObjectController.Default.CallBack (gameObject, "BlinkOn1", 0.2f);
	}

	void BlinkOn1() {
		message.gameObject.SetActive (true);
		ObjectController.Default.CallBack (gameObject, "BlinkOff2", 0.4f);
	}

	void BlinkOff2() {
		message.gameObject.SetActive (false);
		ObjectController.Default.CallBack (gameObject, "BlinkOn2", 0.2f);
	}

	void BlinkOn2() {
		message.gameObject.SetActive (true);
		// A hide during the blinks has the last word.
		if (phase != 3) {
			return;
		}
		phase = 2;
		if (newType != currentType) {
			Reset ();
		}
	}
}
