using UnityEngine;
using System.Collections.Generic;

namespace BlastBall {
/// <summary>
/// An event with a remaining delay in seconds, counted down as time passes.
/// </summary>
public class TimedAppEvent : AppEvent {
	public float delay;

	public TimedAppEvent(AppEventType type, float delay) : base(type) {
		this.delay = delay;
	}

	public void UpdateTime(float deltaTime) {
		delay -= deltaTime;
	}
}

public class TimedAppEvents {
	/// <summary>
	/// Elapsed time not yet subtracted from the event delays. Delays are only brought up to date
	/// when needed.
	/// </summary>
	private float passedTime;
	/// <summary>
	/// The front event's delay as of the last update, used to skip rewriting delays on most frames.
	/// </summary>
	private float timeUntilFirstEvent;
	private bool hasAnyEvents;

	// events stored sorted by delay
	List<TimedAppEvent> eventList;

	IAppEventHandler eventHandler;

	public TimedAppEvents(IAppEventHandler eventHandler) {
		eventList = new List<TimedAppEvent>();
		passedTime = 0;
		this.eventHandler = eventHandler;
	}

	// update time delays for all events, but do it only when passedTime not zero
	private void UpdateDelays() {
		if (passedTime == 0) {
			return;
		}
		foreach(TimedAppEvent e in eventList) {
			e.UpdateTime(passedTime);
		}
		passedTime = 0;
		if (eventList.Count > 0) {
			timeUntilFirstEvent = eventList[0].delay;
		}
	}

	// insert a new event, keeping the list sorted by delay time
	private void Insert(TimedAppEvent appEvent) {
		int index = 0;
		while(index < eventList.Count) {
			// Strict > places a new event after existing ones with an equal delay, so those fire
			// in insertion order.
			if (eventList[index].delay > appEvent.delay) {
				break;
			}
			index++;
		}
		eventList.Insert(index, appEvent);
		
		// if the new event is at the front, then update front event delay
		if (index == 0) {
			timeUntilFirstEvent = appEvent.delay;
		}
	}

	// method to encapsulate all delay-updating code and encapsulate event handling
	// this update time and handle all triggered events
	public void UpdateTime(float deltaTime) {
		if (eventList.Count == 0) {
			return;
		}
		passedTime += deltaTime;
		// Delays are rewritten only once the front event is due, so earlier frames cost a single
		// addition.
		if (passedTime >= timeUntilFirstEvent) {
			UpdateDelays();
		}
		int processedItemsCount = 0;
		// Due events are handled from the front in order, and the first one not yet due stops the
		// loop. A negative delay is overshoot past its due time.
		while(processedItemsCount < eventList.Count) {
			if (eventList[processedItemsCount].delay <= 0) {
				eventHandler.HandleEvent(eventList[processedItemsCount]);
			}
			else {
				break;
			}
			processedItemsCount++;
		}
		eventList.RemoveRange(0, processedItemsCount);
	}

	// add a new event
	public void Add(TimedAppEvent appEvent) {
		if (appEvent == null) {
			return;
		}
		// Existing delays must be made current first, because the new delay counts from now.
		UpdateDelays();
		Insert(appEvent);
	}

	// add multiple events at once (maybe a bit more optimized than adding one by one)
	public void AddRange(TimedAppEvent[] appEvents) {
		if (appEvents == null) {
			return;
		}
		UpdateDelays();
		foreach(TimedAppEvent e in appEvents) {
			Insert(e);
		}
	}

	/// <summary>
	/// Returns the delay of the last non-PowerSquareTick event in list order, which is the largest
	/// since the list is sorted, minus time not yet applied. If only ticks remain, it starts from
	/// 0.
	/// </summary>
	public float GetHighestDelay() {
		if (eventList.Count > 0) {
			float delay = 0;
			foreach(TimedAppEvent e in eventList) {
				if(e.Type != AppEventType.PowerSquareTick) {
					delay = e.delay;
				}
			}
			return delay - passedTime;
		}
		return 0;
	}

	// returns true if there is any event
	public bool HasEvents() {
		// PowerSquareTick events alone do not count as having events.
		if (eventList.Count == 0) {
			return false;
		}
		foreach(TimedAppEvent e in eventList) {
			if(e.Type != AppEventType.PowerSquareTick) {
				return true;
			}
		}
		return false;
	}

	public override string ToString() {
		string s = "events: ";
		foreach (TimedAppEvent e in eventList) {
			s += '\n' + e.ToString();
		}
		return s;
	}
}
}
