/*
 * Shows tutorial messages in a panel that slides in over 1 s and blinks each new text twice.
 * newType holds the latest requested message and currentType the one on screen. Show, DidShow and
 * BlinkOn2 each call Reset to catch up, and Hide ends with DidHide after the slide out.
 */
using UnityEngine;
using calvovo;

/// <summary>
/// Tutorial message that slides in from the left. Phases: 0 hidden, 1 sliding in, 2 shown, 3
/// blinking, 4 sliding out.
/// </summary>
public class TutorialChatScript : MonoBehaviour {

	public TextMesh message;
	public SpriteRenderer professor;
	private int phase = 0, newType = -1, currentType = -1;

	public void Show(int type) {
		if (phase == 0) {
			phase = 1;
			message.text = string.Empty;
			gameObject.SetActive(true);
			// Jumps 12 units left of the target at once, then slides in.
			iTween.MoveUpdate (gameObject, new Vector3 (0 - 12, 6.5f, -4), 0f);
			iTween.MoveTo (gameObject, new Vector3 (0, 6.5f, -4), 1f);
			if (type == 24 || type == 25 || type == 26) {
				professor.gameObject.SetActive(false);
			}
			else {
				professor.gameObject.SetActive(true);
			}
			newType = type;
			ObjectController.Default.CallBack (gameObject, "DidShow", 1f);
		}
		else if (phase == 2) {
			newType = type;
			Reset();
		}
		else {
			// While the panel is sliding or blinking, only the request is stored; a request made
			// during the slide out is not shown.
			newType = type;
		}
	}

	public void Hide() {
		if (phase == 0 || phase == 4) {
			return;
		}
		phase = 4;
		newType = -1;
		currentType = -1;
		iTween.MoveTo (gameObject, new Vector3 (0 - 12, 6.5f, -4), 1f);
		ObjectController.Default.CallBack (gameObject, "DidHide", 1f);
	}
	public void DidShow() {
		phase = 2;
		// A negative pending type, such as one left by Hide during the slide in, sends the panel
		// straight back out.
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
		// Repeating the type already shown does not restart the blink.
		if (newType == currentType) {
			return;
		}
		currentType = newType;
		phase = 3;
		message.text = LanguageScript.GetText (LanguageScript.StringType.TutorialMessages, currentType);
		if (currentType == 24 || currentType == 25 || currentType == 26) {
			// Types 24 to 26 have no professor, so the text moves 1 unit left.
			message.transform.localPosition = new Vector3(-1,0,0);
			professor.gameObject.SetActive(false);
		}
		else {
			message.transform.localPosition = Vector3.zero;
			professor.gameObject.SetActive(true);
		}
		ObjectController.Default.CallBack (gameObject, "BlinkOff1", 0.3f);
	}

	void BlinkOff1() {
		message.gameObject.SetActive (false);
		ObjectController.Default.CallBack (gameObject, "BlinkOn1", 0.1f);
	}

	void BlinkOn1() {
		message.gameObject.SetActive (true);
		ObjectController.Default.CallBack (gameObject, "BlinkOff2", 0.3f);
	}

	void BlinkOff2() {
		message.gameObject.SetActive (false);
		ObjectController.Default.CallBack (gameObject, "BlinkOn2", 0.1f);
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
