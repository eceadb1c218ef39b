using UnityEngine;
using calvovo;

/// <summary>
/// One screen: a menu of AppController.menus, or the table and its interfaces in TableScript. Show
/// activates it and plays the in transition of its aMenuTransition; Hide plays the out transition.
/// A hidden menu is deactivated once the out transition has ended if the transition says
/// deactivateOnHide, or at once if it has no transition.
/// </summary>
public class aMenu : MonoBehaviour {

	private bool isShown;
	private GameObject callbackTarget;
	private string callbackMethod;

	public void Show() {
		Show(0f, null, null);
	}

	/// <summary>
	/// callbackTarget is told callbackMethod by name (SendMessage) delay seconds after the in
	/// transition has ended, so once the menu is in place.
	/// </summary>
	public void Show(float delay, GameObject callbackTarget, string callbackMethod) {
		isShown = true;
		gameObject.SetActive(true);

		float time = 0f;
		aMenuTransition transition = GetComponent<aMenuTransition>();
		if (transition != null) {
			transition.Show();
			time = Duration(transition.inTransition);
		}

		this.callbackTarget = callbackTarget;
		this.callbackMethod = callbackMethod;
		if (callbackTarget != null) {
			Invoke("DidShow", delay + time);
		}
	}

	public void Hide() {
		Hide(false);
	}

	/// <summary>
	/// fast jumps straight to the end of the out transition (aMenuTransition.FastHide). A menu that
	/// is not active is already hidden and stays so.
	/// </summary>
	public void Hide(bool fast) {
		if (!gameObject.activeSelf) {
			return;
		}
		isShown = false;

		aMenuTransition transition = GetComponent<aMenuTransition>();
		if (transition == null) {
			gameObject.SetActive(false);
			return;
		}

		if (fast) {
			transition.FastHide();
			if (transition.deactivateOnHide) {
				gameObject.SetActive(false);
			}
		} else {
			transition.Hide();
			if (transition.deactivateOnHide) {
				Invoke("DidHide", Duration(transition.outTransition));
			}
		}
	}

	private static float Duration(aTransition transition) {
		return transition.IsValid ? transition.delay + transition.duration : 0f;
	}

	private void DidShow() {
		callbackTarget.SendMessage(callbackMethod);
	}

	/// <summary>
	/// A Show that came while the menu was going out keeps it active.
	/// </summary>
	private void DidHide() {
		if (!isShown) {
			gameObject.SetActive(false);
		}
	}
}
