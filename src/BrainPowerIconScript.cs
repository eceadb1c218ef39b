/*
 * Holds a FillupIconsScript reference; Refresh accepts a visibility flag but changes nothing.
 */
using UnityEngine;

public class BrainPowerIconScript : MonoBehaviour {

	public FillupIconsScript fillupIcons;
	
	
	public void Refresh(bool visible)
	{
	}
}
