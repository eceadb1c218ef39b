using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base for timed actions that wait a delay, run for a time and then fire a finish callback. Run()
/// registers an instance in attachedOnes or detachedOnes and picks the per-frame step; with no
/// subclass, Begin ends at once.
/// </summary>
public class aBreeze
{
	public enum Type
	{
		None,
		Movement,
		Colour,
		Custom1
	}

	protected Type breezeType;

	protected float time;
	protected float currentTime;
	
	protected float delay;
	protected float currentDelay;

	protected bool paused;
	protected bool loop;

	protected Transform parent;

	/// <summary>
	/// Each callback is optional; a null one is skipped when its moment comes. Setting one replaces
	/// the previous one.
	/// </summary>
	protected aSummon beginningCallback;
	protected aSummon updateCallback;
	protected aSummon finishCallback;

	protected delegate void UpdateMethod();
	protected UpdateMethod updateMethod;


	protected aBreeze() {}

	protected aBreeze(float time)
	{
		this.time = time;
	}

	protected aBreeze(float time, float delay)
	{
		this.time = time;
		this.delay = delay;
	}

	protected aBreeze(float time, Transform parent)
	{
		this.time = time;
		AttachTo(parent);
	}

	protected aBreeze(float time, float delay, Transform parent)
	{
		this.time = time;
		this.delay = delay;
		AttachTo(parent);
	}



// Static Methods

	protected static List<aBreeze> attachedOnes = new List<aBreeze>();
	protected static List<aBreeze> detachedOnes = new List<aBreeze>();

	public virtual void AttachTo(Transform parent)
	{
		this.parent = parent;
	}

	public bool Paused
	{
		get { return paused; }
		// Pausing swaps the per-frame step for a no-op; unpausing picks the step again from the
		// current delay and update callback.
		set 
		{
			// can't change it if it's already correct
			if(value == paused) {return;}
			paused = value;
			if(paused) 
			{
				updateMethod = PauseUpdate;
			}
			else
			{
				ResetUpdateMethod();
			}
		}
	}

	/// <summary>
	/// Each setter overload wraps the method and its single argument into an aSummon, so the
	/// argument is captured when the setter is called, not when the callback fires.
	/// </summary>
	public void SetBeginningCallback(aSimpleCallback.Method call)
	{beginningCallback = new aSimpleCallback(call);}

	public void SetBeginningCallback( aSingleParamCallback<int>.Method call,  int param)
	{ beginningCallback = new aSingleParamCallback<int>(call, param); }
	public void SetBeginningCallback( aSingleParamCallback<float>.Method call,  float param)
	{ beginningCallback = new aSingleParamCallback<float>(call, param); }
	public void SetBeginningCallback( aSingleParamCallback<string>.Method call,  string param)
	{ beginningCallback = new aSingleParamCallback<string>(call, param); }

	public void SetBeginningCallback( aSummon callback)
	{ beginningCallback = callback; }

	public void SetUpdateCallback(aSimpleCallback.Method call)
	{updateCallback = new aSimpleCallback(call);}

	public void SetUpdateCallback( aSingleParamCallback<int>.Method call,  int param)
	{ updateCallback = new aSingleParamCallback<int>(call, param); }
	public void SetUpdateCallback( aSingleParamCallback<float>.Method call,  float param)
	{ updateCallback = new aSingleParamCallback<float>(call, param); }
	public void SetUpdateCallback( aSingleParamCallback<string>.Method call,  string param)
	{ updateCallback = new aSingleParamCallback<string>(call, param); }

	public void SetUpdateCallback( aSummon callback)
	{ updateCallback = callback; }

	public void SetFinishCallback(aSimpleCallback.Method call)
	{finishCallback = new aSimpleCallback(call);}

	public void SetFinishCallback( aSingleParamCallback<int>.Method call,  int param)
	{ finishCallback = new aSingleParamCallback<int>(call, param); }
	public void SetFinishCallback( aSingleParamCallback<float>.Method call,  float param)
	{ finishCallback = new aSingleParamCallback<float>(call, param); }
	public void SetFinishCallback( aSingleParamCallback<string>.Method call,  string param)
	{ finishCallback = new aSingleParamCallback<string>(call, param); }

	public void SetFinishCallback( aSummon callback)
	{ finishCallback = callback; }


// Instance methods
	protected void ResetUpdateMethod()
	{
		// Order matters: a remaining delay wins over everything, so an update callback only runs
		// once the delay has reached zero.
		if(delay > 0 )
		{
			updateMethod = DelayUpdate;
		}
		else if (updateCallback != null)
		{
			updateMethod = RunningCallbackUpdate;
		}
		else
		{
			updateMethod = RunningUpdate;
		}

	}

	/// <summary>
	/// A breeze with a parent goes to attachedOnes, and UpdateDetached never walks that list. A
	/// detached one goes through AddDetached, so theWinds runs it.
	/// </summary>
	protected void Run()
	{
		if(parent != null)
		{
			attachedOnes.Add(this);
		}
		else 
		{
			AddDetached(this);
		}
		ResetUpdateMethod();
	}

	protected virtual void Begin()
	{
		if(beginningCallback != null)
		{ 
			beginningCallback.Call();
		}
		End(); // duh, usually breezes do more, but catch is for aBreeze alone.
	}
	
	protected void Update()
	{
		updateMethod();
	}
	
	protected virtual void End()
	{
		if(finishCallback != null)
		{ 
			finishCallback.Call();
		}
		if(parent != null) {attachedOnes.Remove(this);} else {RemoveDetached(this);}
	}

	protected virtual void PauseUpdate() { }

	/// <summary>
	/// When delay reaches zero it is clamped to 0, the running step is picked and Begin fires.
	/// Example: delay 0.5 at 60 fps runs Begin on about the 30th frame.
	/// </summary>
	protected virtual void DelayUpdate()
	{
		delay -= Time.deltaTime;
		if(delay <= 0) {delay = 0; ResetUpdateMethod(); Begin();}
	}

	/// <summary>
	/// currentTime is never set from time, so it starts at 0 and End fires on the
	/// first running frame.
	/// </summary>
	protected virtual void RunningUpdate()
	{
		currentTime -= Time.deltaTime;
		if(currentTime <= 0) { currentTime = 0; End();}
	}

	/// <summary>
	/// The update callback fires only on frames where time remains, never on the frame that ends
	/// the breeze.
	/// </summary>
	protected virtual void RunningCallbackUpdate()
	{
		currentTime -= Time.deltaTime;
		if(currentTime <= 0) 
		{ 
			currentTime = 0; End();
		}else {updateCallback.Call();}
	}

	/// <summary>
	/// The first detached breeze added to an empty list flags theWinds as running. The null check
	/// keeps a null entry from doing that, but a null is still added.
	/// </summary>
	protected static void AddDetached(aBreeze breeze)
	{
		if(detachedOnes.Count == 0 && breeze != null)
		{
			theWinds.Run();
		}
		detachedOnes.Add(breeze);
	}

	/// <summary>
	/// Removing the last detached breeze clears theWinds' running flag.
	/// </summary>
	protected static void RemoveDetached(aBreeze breeze)
	{
		detachedOnes.Remove(breeze);
		if(detachedOnes.Count == 0)
		{
			theWinds.Stop();
		}
	}

	/// <summary>
	/// Called every frame by theWinds. It walks a copy, so an Update that adds to or removes from
	/// detachedOnes during this loop does not make the foreach throw.
	/// </summary>
	public static void UpdateDetached()
	{
		foreach(aBreeze breeze in detachedOnes.ToArray())
		{
			breeze.Update();
		}
	}

	/// <summary>
	/// Fires call once after time seconds: the duration is 0 and the argument is used as the delay.
	/// Example: Callback(2f, f) runs f about 2 seconds after this call.
	/// </summary>
	public static aBreeze Callback(float time, aSimpleCallback.Method call)
	{
		aBreeze breeze = new aBreeze(0, time);
		breeze.SetBeginningCallback(call);
		breeze.Run();
		return breeze;
	}

	public static aBreeze Callback(float time, aSingleParamCallback<int>.Method call, int param)
	{
		aBreeze breeze = new aBreeze(0, time);
		breeze.SetBeginningCallback(call, param);
		breeze.Run();
		return breeze;
	}

	public static aBreeze Callback(float time, aSingleParamCallback<float>.Method call, float param)
	{
		aBreeze breeze = new aBreeze(0, time);
		breeze.SetBeginningCallback(call, param);
		breeze.Run();
		return breeze;
	}

	public static aBreeze Callback(float time, aSingleParamCallback<string>.Method call, string param)
	{
		aBreeze breeze = new aBreeze(0, time);
		breeze.SetBeginningCallback(call, param);
		breeze.Run();
		return breeze;
	}

	public static aBreeze Callback(float time, aSummon call)
	{
		aBreeze breeze = new aBreeze(0, time);
		breeze.SetBeginningCallback(call);
		breeze.Run();
		return breeze;
	}
}
