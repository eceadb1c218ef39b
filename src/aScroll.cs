/*
 * Scrolls every direct child of this object together by one shared offset, driven by press,
 * release and swipe events. A press inside starts scrolling, and each swipe moves the offset by
 * the swipe delta and keeps that delta as velocity. After release, the velocity goes on moving the
 * offset each frame until it decays. Every change of Offset is clamped to 0..scrollSize.x
 * horizontally and -scrollSize.y..0 vertically before the children are repositioned.
 */
using UnityEngine;
using System.Collections.Generic;

public class aScroll : aMenuElement
{
	public bool canScrollOutside;
	public Vector3 scrollSize = Vector3.zero;

	public float scrollDeceleration = 0.95f;
	public float decelerationBumper = 0.01f;
	protected Vector3 acceleration;
	
	public class ScrollElement
	{
		public Transform transform;
		public Vector3 initialPosition;
		public ScrollElement(Transform transform) 
		{
			this.transform = transform;
			// Children are placed relative to the local position they had when collected, so
			// GetElements has to run before any offset is applied.
			initialPosition = transform.localPosition;
		}
		public ScrollElement(Transform transform, Vector3 initialPosition) 
		{
			this.transform = transform;
			this.initialPosition = initialPosition;
		}
	}
	protected Vector3 offset = Vector3.zero;

	protected bool isScrolling;
	protected List<ScrollElement> scrollElements;

	protected void Awake()
	{
		GetElements();
	}

	/// <summary>
	/// Inertia runs while its y part lasts: each frame it is multiplied by scrollDeceleration, and
	/// it stops when y falls below decelerationBumper. Example: 0.95 per frame halves it in about 14 frames.
	/// </summary>
	protected virtual void Update()
	{
		if(isScrolling) {return;}
		if(acceleration.y != 0)
		{
			acceleration *= scrollDeceleration;

			if(Mathf.Abs(acceleration.y) < decelerationBumper)
			{
				acceleration.y = 0;
			}
			else
			{
				Offset += acceleration;
			}
		}
	}

	protected virtual void GetElements()
	{
		if(scrollElements == null) {scrollElements = new List<ScrollElement>();}
		scrollElements.Clear();
		
		foreach(Transform child in GetComponentsInChildren<Transform>())
		{
			// Only direct children are taken, because GetComponentsInChildren also returns this
			// transform and deeper descendants.
			if(child.parent == transform)
			{
				scrollElements.Add(new ScrollElement(child.transform));
			}
		}
	}

	public override void DidPress(bool inside)
	{
		if(inside)
		{
			isScrolling = true;
		}
	}

	public override void DidRelease(bool inside)
	{
		// With canScrollOutside set, a release reported from outside the element leaves scrolling
		// active.
		if(inside || !canScrollOutside)
		{
			isScrolling = false;
		}
	}

	public override void DidSwipe(Vector3 move)
	{
		if(!isScrolling) {return;}

		acceleration = move;
		acceleration.z = 0;
		Offset += acceleration;
	}

	public Vector3 Offset
	{
		get {return offset;}
		set 
		{
			offset = value;
			VerifyOffset();
			UpdateScroll();
		}
	}

	protected virtual void UpdateScroll()
	{
		foreach(ScrollElement element in scrollElements)
		{
			element.transform.localPosition = element.initialPosition + offset;
		}
	}

	protected virtual void VerifyOffset()
	{
		if(offset.x < 0)
		{
			offset.x = 0;
			acceleration.x = 0;
		}
		if(offset.x > scrollSize.x)
		{
			offset.x = scrollSize.x ;
			acceleration.x = 0;
		}
		if(offset.y > 0)
		{
			offset.y = 0;
			acceleration.y = 0;
		}
		if(offset.y < -scrollSize.y)
		{
			offset.y = -scrollSize.y ;
			acceleration.y = 0;
		}
		offset.z = 0;
	}


}
