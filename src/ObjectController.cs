/*
 * Runs timed alpha fades and delayed callbacks on GameObjects, all driven by one per-frame Update.
 * ObjectAction holds a single fade or timer: target alpha, remaining time, speed per second and an
 * optional SendMessage callback. ObjectController keeps three static lists. waitingActions count
 * down a delay before moving into actions, actions tick every frame, and finished actions that
 * should be saved move to savedActions. A later fade of the same object and type reuses a saved
 * action together with its recorded original alpha. Fades for the same target and type merge into
 * one action instead of stacking.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObjectAction
{
	private ActionType type;
	private GameObject target;

	private float delay;
	private float time;
	/// <summary>
	/// Alpha before the first fade; FadeBack returns to it and CheckMaterialEnd compares the final
	/// alpha against it.
	/// </summary>
	private float originalValue;
	private float toValue;
	/// <summary>
	/// Alpha change per second, set by UpdateSpeed from the distance still to cover.
	/// </summary>
	private float speed;
	
	/// <summary>
	/// Shared material captured before a Fade creates an instance; it is put back when a fade ends
	/// at the original alpha.
	/// </summary>
	private Material material;

	private GameObject callbackTarget;
	private string callbackMethod;
	private object callbackParam;

	private delegate void ActionMethod();
	private ActionMethod updateMethod;
	private ActionMethod finishMethod;

	public ObjectAction(ActionType type, GameObject target)
	{
		this.type = type;
		this.target = target;

		switch (type) {
			case ActionType.Fade:
			updateMethod = Fade;
			finishMethod = CheckMaterialEnd;
			break;
			case ActionType.SharedFade:
			updateMethod = Fade;
			finishMethod = CheckMaterialEnd;
			break;
		// Timers have no per-frame or finish work, so only their callback runs when time is up.
		default:
			updateMethod = null;
			break;
		}
	}

	public void UpdateSpeed()
	{
		switch (type) {
		case ActionType.Fade:
			if (this.time == 0f) {
				speed = 0f;
			} else {
				// e.g. going from alpha 0.2 to 1 over 2 s gives 0.4 per second. A zero time gives
				// zero speed, so the next Update writes the target alpha at once.
				speed = (this.toValue - target.renderer.material.color.a) / this.time;
			}
			break;
		case ActionType.SharedFade:
			if (this.time == 0f) {
				speed = 0f;
			} else {
				speed = (this.toValue - target.renderer.sharedMaterial.color.a) / this.time;
			}
			break;
		default:
			speed = 1f;
			break;
		}
	}

	// getters
	public ActionType Type {
		get { return this.type; }
	}
	public GameObject Target {
		get { return this.target; }
	}
	public float OriginalValue {
		get { return this.originalValue; }
		set { this.originalValue = value; }
	}
	/// <summary>
	/// Finished actions are kept in savedActions while this is true; timers and restored materials
	/// clear it.
	/// </summary>
	bool shouldSave = true;
	public bool ShouldSave {get {return shouldSave;}set {shouldSave = value;}}

	public void SaveMaterial()
	{
		Debug.Log("saved material");
		// Read from sharedMaterial before SaveOrigin touches renderer.material, which in Unity
		// instantiates a per-renderer copy.
		material = target.renderer.sharedMaterial;
	}

	// callback
	public void SetCallback(GameObject target, string method, object param)
	{
		callbackTarget = target;
		callbackMethod = method;
		callbackParam = param;
	}

	// setters
	public void SetDelay(float delay)
	{
		this.delay = delay;
	}
	public void SetTime(float time)
	{
		this.time = time;
	}

	// set origin value
	public void SaveOrigin()
	{
		switch (type) {
			case ActionType.Fade:
			originalValue = target.renderer.material.color.a;
			break;
			 
			case ActionType.SharedFade:
			originalValue = target.renderer.sharedMaterial.color.a;
			break;
	
		default:
			originalValue = 0f;

			break;
		}
	}

	// if matches
	public bool Matches(GameObject target, ActionType type)
	{
		return (this.target == target && this.type == type);
	}

	// do callback
	public void Callback()
	{
		// Target and method are cleared before sending, so a callback fires only once even if the
		// action is later reused from savedActions.
		if (callbackMethod != null && callbackTarget != null) {
			GameObject receiver = callbackTarget;
			string method = String.Copy(callbackMethod);

			callbackTarget = null;
			callbackMethod = null;

			receiver.SendMessage(method, callbackParam);
		}
	}

	// set from values
	// and update speed
	public void Set(float toValue, float time)
	{
		this.toValue = toValue;
		this.time = time;

		UpdateSpeed();
	}
	public void Set(float toValue, float time, bool shouldUpdateSpeed)
	{
		this.toValue = toValue;
		this.time = time;

		if (shouldUpdateSpeed) {
			UpdateSpeed();
		}
	}
	/// <summary>
	/// Merges a delayed action into this one: takes its target alpha, time and any callback, while
	/// keeping this action's captured origin and material.
	/// </summary>
	public void Set(ObjectAction action)
	{
		toValue = action.toValue;
		time = action.time;
		if (action.callbackMethod != null) {
			SetCallback(action.callbackTarget, action.callbackMethod, action.callbackParam);
		}

		UpdateSpeed();
	}

	// Wait
	// return false at the end
	public bool Wait(float deltaTime)
	{
		// When the delay runs out, the overshoot comes off the fade time, e.g. delay 0.5 with a
		// 0.6 s frame leaves the fade 0.1 s shorter.
		delay -= deltaTime;
		if (delay < 0f) {
			time += delay;
			return false;
		}
		return true;
	}

	// Update
	public bool Update(float deltaTime)
	{
		this.time -= deltaTime;
		
		if (this.time <= 0f) {
			// Clamped to zero so Fade writes exactly toValue before finishMethod runs.
			time = 0.0f;
				if (updateMethod != null) {
						updateMethod();
				}
			if (finishMethod != null) {
					finishMethod();
			}
			return false;
		}
			if (updateMethod != null) {
					updateMethod();
			}
		return true;
	}

	void Fade()
	{
			Material mat = type == ActionType.SharedFade ? target.renderer.sharedMaterial : target.renderer.material;

			Color color = mat.color;
			// Alpha is worked back from the target, e.g. speed 0.4 with 1.5 s left gives toValue -
			// 0.6.
			color.a = toValue - (time * speed);
			mat.color = color;
	}

	void CheckMaterialEnd()
	{
		// The shared material is restored only when the fade ended where it started, i.e. after a
		// full round trip back to the original alpha.
		if (material != null && Mathf.Abs(toValue-originalValue) < float.Epsilon) {
			Debug.Log("material back");
			target.renderer.material = material;
			shouldSave = false;
		}
	}
}

public class ObjectController : MonoBehaviour
{	
	public static ObjectController Default;
	/// <summary>
	/// Default is set in the constructor, while the action lists are static and shared by every
	/// instance.
	/// </summary>
	public ObjectController() {
		Default = this;
	}

	private static List<ObjectAction> actions = new List<ObjectAction>();
	private static List<ObjectAction> waitingActions = new List<ObjectAction>();
	private static List<ObjectAction> savedActions = new List<ObjectAction>();

	// Searches action on given list
	// returns -1 when there is none
	public int SearchAction(List<ObjectAction> list, ActionType type, GameObject target)
	{
		for (int i = 0; i < list.Count; i++) {
			if (list[i].Matches(target, type)) {
				return i;
			}
		}
		return -1;
	}

	// add action and returns unique action.
	// if there is a same type of actions, merge to this
	private ObjectAction AddAction(ActionType type, GameObject target, out bool found)
	{
		// if there is already set action
		int i = SearchAction(actions, type, target);
		// A running action for the same target and type is returned for reuse, with its origin and
		// material unchanged.
		if (i >= 0) {
			Debug.Log("reset");
			ObjectAction action = actions[i];
			found = true;
			return action;
		}

		ObjectAction newOne = new ObjectAction(type, target);
		actions.Add(newOne);
		found = false;
		return newOne;
	}
	private ObjectAction AddAction(ActionType type, GameObject target, out bool found, bool shouldSearchSavedActions)
	{
		// A saved action moves back into the running list, keeping the original alpha and material
		// it captured the first time.
		if (shouldSearchSavedActions) {
			int i = SearchAction(savedActions, type, target);
			if (i >= 0) {
				Debug.Log("saved - > current");
				ObjectAction action = savedActions[i];
				actions.Add(action);
				savedActions.RemoveAt(i);
	
				found = true;
				return action;
			}
		}

		return AddAction(type, target, out found);
	}

	// add same type of action if there is action on given action's target
	// o.w. add given action
	private void MoveAction(ObjectAction action)
	{

		int i = SearchAction(savedActions, action.Type, action.Target);
		if (i >= 0) {
			// same
			ObjectAction previous = savedActions[i];

			actions.Add(previous);
			previous.Set(action);
			savedActions.RemoveAt(i);
			return;
		}


		i = SearchAction(actions, action.Type, action.Target);
		if (i >= 0) {
			ObjectAction previous  =  actions[i];
			previous.Set(action);
			return;
		}

		// A new action only starts here, so its origin and material are captured after the delay
		// rather than when it was queued.
		actions.Add(action);
		if (action.Type == ActionType.Fade) {
			action.SaveMaterial();
			action.SaveOrigin();
		}
		// Speed is computed now because the starting alpha is only known once the delay is over.
		action.UpdateSpeed();
	}

	/// <summary>
	/// Fades the shared material, so every renderer using it changes together; saved actions are
	/// not searched here.
	/// </summary>
	public void FadeMaterial(GameObject target, float toValue, float time) {
		bool found;
		ObjectAction action = AddAction(ActionType.SharedFade, target, out found);
		action.Set(toValue, time);
	}

	public void Fade(GameObject target, float toValue, float time)
	{
		bool found;
		ObjectAction action = AddAction(ActionType.Fade, target, out found, true);
		if (!found) {
			action.SaveMaterial();
			action.SaveOrigin();
		}
		action.Set(toValue, time);
	}
	/// <summary>
	/// Delayed fades are queued as fresh actions; merging with a running or saved fade happens only
	/// when the delay ends, in MoveAction.
	/// </summary>
	public void Fade(GameObject target, float toValue, float time, float delay)
	{
		ObjectAction action = new ObjectAction(ActionType.Fade, target);
		action.Set(toValue, time, false);
		action.SetDelay(delay);

		waitingActions.Add(action);
	}

	public void Fade(GameObject target, float toValue, float time, GameObject callbackTarget, string callbackMethod)
	{
		bool found;
		ObjectAction action = AddAction(ActionType.Fade, target, out found, true);
		if (!found) {
			action.SaveMaterial();
			action.SaveOrigin();
		}
		action.Set(toValue, time);
		action.SetCallback(callbackTarget, callbackMethod, null);
	}
	public void Fade(GameObject target, float toValue, float time, float delay, GameObject callbackTarget, string callbackMethod)
	{
		ObjectAction action = new ObjectAction(ActionType.Fade, target);
		action.Set(toValue, time, false);
		action.SetDelay(delay);

		waitingActions.Add(action);
		action.SetCallback(callbackTarget, callbackMethod, null);
	}

	public void FadeBack(GameObject target, float time)
	{
		bool found;
		ObjectAction action = AddAction(ActionType.Fade, target, out found, true);
		// there was a previous action
		if (found) {
			// Returns to the alpha captured by the first fade; with no earlier action, fully
			// opaque is taken as the origin.
			action.Set(action.OriginalValue, time);
		} else {
			action.OriginalValue = 1f;
			action.Set(1f, time);
		}
	}

//  Callback

	// make an action for a callback in a time.
	public void CallBack(GameObject target, string method, object param, float time)
	{
		// A timer is a NoAction action: Update counts its time down to zero, then its callback is
		// sent.
		ObjectAction action = new ObjectAction(ActionType.NoAction, target);

		action.SetCallback(target, method, param);
		action.SetTime(time);
		// Not saved, so each finished timer is simply dropped.
		action.ShouldSave = false;
		actions.Add(action);
	}

	public void CallBack(GameObject target, string method, float time) {
		CallBack(target, method, null, time);
	}

// update actions here!
	public void Update()
	{
		// Both loops walk backward so that RemoveAt does not skip the next entry.
		for (int i = waitingActions.Count - 1; i >= 0; i--) {
			if (!waitingActions[i].Wait(Time.deltaTime)) {
				MoveAction(waitingActions[i]);
				waitingActions.RemoveAt(i);
			}
		}

		for (int i = actions.Count - 1; i >= 0; i--) {
			ObjectAction action = actions[i];

			// Update returns false, it means that the action is done and should be removed
			if (!action.Update(Time.deltaTime)) {

				if (action.ShouldSave) {
					Debug.Log("current -> saved");
					savedActions.Add(action);
				}

				// The callback runs before RemoveAt. Actions it appends land after index i, so the
				// removal still hits this action, and the new ones first tick next frame.
				action.Callback();
				actions.RemoveAt(i);
			}
		}
	}
}
