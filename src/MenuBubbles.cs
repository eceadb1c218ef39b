/*
 * Drifts one set of menu bubbles between random points and makes a second set beat like a heart.
 * Awake gives each drifting bubble a random start and target. FixedUpdate steps each bubble toward
 * its target and picks a new one on arrival. Update counts down a 2.2-second timer while
 * ShouldPulse is true, then starts a four-step scale chain in which each step asks objectCtrl to
 * call the next step by name after a delay.
 */
using UnityEngine;

public class MenuBubbles : MonoBehaviour
{
	public ObjectController objectCtrl = null;
	public Transform[] menuBubbles;
	public Transform[] heartbeatBubbles;

	const float destinationLimit = 0.05f;
	const float speed = 0.005f;
	const float heartbeatDelayMax = 2.2f;

	private int effectsCount = 0;
	private Vector3[] destination;
	private float heartbeatDelay = 0f;
	private bool shouldPulse;
	public bool ShouldPulse
	{
		get { return shouldPulse; }
		set { shouldPulse = value; }
	}

	private Vector3 GetNewPosition()
	{
		// Points fall within x -5.4 to 5.4 and y -7.5 to 2.25, and always have z 0.
		return new Vector3(Random.Range(-5.4f, 5.4f), Random.Range(-7.5f, 2.25f), 0f);
	}

	void Awake()
	{
		this.effectsCount = menuBubbles.Length;
		destination = new Vector3[effectsCount];
		for(int i = 0; i < effectsCount; i++)
		{
			menuBubbles[i].localPosition = this.GetNewPosition();
			destination[i] = this.GetNewPosition();
		}

		heartbeatDelay = heartbeatDelayMax;
		shouldPulse = true;
	}

	void FixedUpdate()
	{
		for(int i = 0; i < effectsCount; i++)
		{
			// Distance and step are both in the parent's local space, where the targets are.
			float distanceLeft = Vector3.Distance(menuBubbles[i].localPosition, destination[i]);
			float x = (destination[i].x - menuBubbles[i].localPosition.x);
			float y = (destination[i].y - menuBubbles[i].localPosition.y);
			// The arrival band of 0.05 is ten steps wide, so a bubble cannot jump past its target.
			if(distanceLeft >= destinationLimit)
			{
				// Multiplying the unit direction by speed moves a bubble 0.005 units per fixed
				// step, so a bubble 1 unit away arrives in about 200 steps.
				Vector3 delta = new Vector3(speed * (x / distanceLeft), speed * (y / distanceLeft));
				menuBubbles[i].localPosition += delta;
			}
			else
				destination[i] = this.GetNewPosition();
		}
	}

	void Update()
	{
		if(!shouldPulse)
			return ;

		heartbeatDelay -= Time.deltaTime;
		if(heartbeatDelay < 0)
		{
			heartbeatDelay = heartbeatDelayMax;
			this.PulseUp();
		}
	}

	void PulseUp()
	{
		// The scale rises to 1.1, falls to 1, rises to 1.05, then settles to 1 over 1.5 s.
		// PulseDown2 ends the chain.
		for(int i = 0; i < heartbeatBubbles.Length; i++)
			iTween.ScaleTo(heartbeatBubbles[i].gameObject, new Vector3(1.1f, 1.1f, 1f), 0.1f);
		objectCtrl.CallBack(this.gameObject, "PulseDown", 0.1f);
	}

	void PulseDown()
	{
		for(int i = 0; i < heartbeatBubbles.Length; i++)
			iTween.ScaleTo(heartbeatBubbles[i].gameObject, Vector3.one, 0.2f);
		objectCtrl.CallBack(this.gameObject, "PulseUp2", 0.2f);
	}

	void PulseUp2()
	{
		for(int i = 0; i < heartbeatBubbles.Length; i++)
			iTween.ScaleTo(heartbeatBubbles[i].gameObject, new Vector3(1.05f, 1.05f, 1f), 0.15f);
		objectCtrl.CallBack(this.gameObject, "PulseDown2", 0.1f);
	}

	void PulseDown2()
	{
		for(int i = 0; i < heartbeatBubbles.Length; i++)
			iTween.ScaleTo(heartbeatBubbles[i].gameObject, Vector3.one, 1.5f);
	}

}
