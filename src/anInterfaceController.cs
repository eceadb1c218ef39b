/*
 * Singleton that turns the first touch into press, swipe and release events for the aMenuElement
 * under the pointer on the interface layer. A touch that begins presses the element it hits. While
 * the touch is held, position changes go out as swipe deltas, and moving onto another element
 * releases the old one and presses the new one with the flag false. When the touch ends, the
 * current element is released with true, and events go only to active elements. It also tracks the
 * checked radio button of each parent, so that checking one unchecks the one checked before.
 */
using UnityEngine;
using System.Collections.Generic;

public class anInterfaceController : aRoot<anInterfaceController>
{
	public const int defaultLayerId = 18;
	public static readonly string layerName = "Interface";
	public int layerId = defaultLayerId;

	private bool tapped = false;
	private Vector3 tapPosition = Vector3.zero;
	private aMenuElement currentElement;
	// the checked radio button of each group (the buttons under one parent)
	private Dictionary<Transform, aButton> radioButtons = new Dictionary<Transform, aButton>();

	private void Awake()
	{
		calvovo.Log.Message("anInterfaceController.Awake()");
	}

	public static void CheckButton(aButton button)
	{
		if(button.gameObject.layer != main.layerId)
		{
			calvovo.Log.Error(button.name + "(aButton) is not on the right interface layer");
		}
	}

	/// <summary>
	/// A radio button was checked: the one checked before in its group is unchecked.
	/// </summary>
	public static void ChangeRadioButton(aButton button)
	{
		Transform group = button.transform.parent;
		if(group == null)
		{
			return;
		}
		aButton current;
		if(main.radioButtons.TryGetValue(group, out current) && current != null && current != button)
		{
			current.Uncheck();
		}
		// The group entry is written even when the button is already the current one.
		main.radioButtons[group] = button;
	}

	private bool DidTap()
	{
		return Input.touchCount > 0 &&
			Input.touches[0].phase == TouchPhase.Began;
	}

	private bool DidRelease()
	{
		return Input.touchCount > 0 &&
			(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled);
	}

	private Vector3 GetPosition()
	{
		return Input.touchCount > 0 ?
			Camera.main.ScreenToWorldPoint(Input.touches[0].position) :
			Vector3.zero;
	}

	private aMenuElement GetElement()
	{
		// Hit testing uses Input.mousePosition, not the touch position read by GetPosition. The
		// ray is limited to 60 units and to colliders on layerId.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit hitObject;
		if(Physics.Raycast(ray, out hitObject, 60.0f, 1 << layerId))
		{
			return hitObject.collider.GetComponent<aMenuElement>();
		}
		return null;
	}

	public void Update()
	{
		if(Camera.main == null) {return;}

		if(!tapped)
		{
			if(DidTap())
			{
				tapped = true;
				tapPosition = GetPosition();
				currentElement = GetElement(); 
				if(currentElement != null && currentElement.IsActive)
				{
					currentElement.DidPress(true);
				}
			}
		}
		else
		{
			if(DidRelease())
			{
				tapped = false;
				if(currentElement != null)
				{
					if(currentElement.IsActive)
					{
						currentElement.DidRelease(true);
					}
					currentElement = null;
				}
			}
			else
			{
				if(currentElement != null)
				{
					Vector3 curpos = GetPosition();
					// Swipe deltas are incremental: tapPosition moves to the current point after
					// each one, so a drag of 3 units over two frames yields two deltas that add up
					// to 3.
					if(curpos != tapPosition)
					{
						if(currentElement.IsActive)
						{
						currentElement.DidSwipe(curpos - tapPosition);
						}
						tapPosition = curpos;
					}
				}

				aMenuElement element = GetElement();
				if(element != currentElement)
				{
					if(currentElement != null && currentElement.IsActive) {currentElement.DidRelease(false);}
					currentElement = element;
					if(currentElement != null && currentElement.IsActive) {currentElement.DidPress(false);}
				}
			}
		}
	}

	public static Vector3 GetCurrentPosition()
	{
		return main.GetPosition();
	}

	protected string GetName()
	{
		return "anInterfaceController";
	}
}
