/*
 * Animates a menu object in and out with iTween, using a move or fade transition configured in the
 * inspector. Show and Hide run the in or out transition, and the overloads also store a target and
 * method name. FastHide jumps straight to the out transition's end state. The object is activated
 * before any animation, and transition types other than Move and Fade only activate it.
 */
using UnityEngine;
using calvovo;

[System.Serializable]
public class aMenuTransition : MonoBehaviour {
	public aTransition inTransition;
	public aTransition outTransition;

	public bool deactivateOnHide = false;

	private GameObject callbackTarget;
	private string callbackMethod;

	private void PerformTransition(aTransition transition) {
		// Activating first lets a hidden menu become visible before its tween starts.
		if(!gameObject.activeSelf) 
			gameObject.SetActive(true);

		switch(transition.type) {
		case TransitionType.Move:
			// A zero-time update snaps the object to the start position so the tween always begins
			// from fromPos.
			iTween.MoveUpdate(gameObject, iTween.Hash("time", 0, "position", transition.fromPos, "islocal", true));
			iTween.MoveTo(gameObject, iTween.Hash("time", transition.duration, "delay", transition.delay, "position", transition.toPos, "islocal", true));
			break;

		case TransitionType.Fade:
			iTween.FadeUpdate(gameObject, transition.fromValue, 0);
			iTween.FadeTo(gameObject, iTween.Hash("time", transition.duration, "delay", transition.delay, "alpha", transition.toValue));
			break;
		}
	}

	public void Show() {
		PerformTransition(inTransition);
	}

	public void Show(GameObject callbackTarget, string callbackMethod) {
		PerformTransition(inTransition);
		this.callbackTarget = callbackTarget;
		this.callbackMethod = callbackMethod;
	}

	public void Hide() {
		PerformTransition(outTransition);
	}

	public void Hide(GameObject callbackTarget, string callbackMethod) {
		PerformTransition(outTransition);
		this.callbackTarget = callbackTarget;
		this.callbackMethod = callbackMethod;
	}

	private void PerformCallback() {
	}

	/// <summary>
	/// Applies the end state at once with no delay and leaves the object active.
	/// </summary>
	public void FastHide() {
		switch(outTransition.type) {
		case TransitionType.Move:
			iTween.MoveUpdate(gameObject, outTransition.toPos, 0);
			break;

		case TransitionType.Fade:
			iTween.FadeUpdate(gameObject, outTransition.toValue, 0);
			break;
		}
	}

}
