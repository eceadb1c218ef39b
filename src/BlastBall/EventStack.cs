/*
 * Keeps one global stack of app events, shared by all callers, with the newest at the end of the
 * list. Get and Peek read that end and return null or AppEventType.None when empty.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BlastBall {
public static class EventStack {
	static List<AppEvent> eventStack = new List<AppEvent>();

	public static void Reset() {
		eventStack.Clear();
	}

	public static void Add(AppEvent appEvent) {
		eventStack.Add(appEvent);
	}

	public static AppEvent Get() {
		if (eventStack.Count > 0) {
			AppEvent appEvent = eventStack[eventStack.Count-1];
			eventStack.RemoveAt(eventStack.Count-1);
			return appEvent;
		}
		return null;
	}

	public static AppEventType Peek() {
		if (eventStack.Count > 0) {
			return eventStack[eventStack.Count-1].Type;
		}
		return AppEventType.None;
	}

	/// <summary>
	/// Walks from the newest event, skips anything before the first MoveSquare, then collects the
	/// unbroken run of MoveSquare events, newest first.
	/// </summary>
	public static List<AppEvent> GetLastMoves() {
		List<AppEvent> events = new List<AppEvent>(4);
		bool started = false;
		for (int i = eventStack.Count-1; i >= 0; i--) {
			if(started && eventStack[i].Type != AppEventType.MoveSquare) {
				break;
			}
			if (eventStack[i].Type == AppEventType.MoveSquare) {
				started = true;
				events.Add(eventStack[i]);
			}
		}
		return events;
	}

	/// <summary>
	/// Lists events oldest first.
	/// </summary>
	public static string ToString() {
		string s = "events stack: ";
		foreach (AppEvent ae in eventStack) {
			s += '\n' + ae.ToString();
		}
		return s;
	}
}
}
