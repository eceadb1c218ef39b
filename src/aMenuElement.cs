/*
 * Menu element holding an active flag, which starts true, and empty virtual press, release and
 * swipe hooks for subclasses to override.
 */
using UnityEngine;

public class aMenuElement : aBranch {

	private bool isActive = true;

	public aMenuElement()
	{
	}

	public bool IsActive
	{
		get
		{
			return isActive;
		}
		set
		{
			isActive = value;
		}
	}

	public virtual void DidPress(bool inside) {}

	public virtual void DidRelease(bool inside) {}

	public virtual void DidSwipe(Vector3 move) {}

}
