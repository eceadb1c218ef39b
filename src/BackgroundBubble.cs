/*
 * Each frame, refreshes every shadow while BackgroundScript.showingPart is set, and disables them
 * once when it clears; the showingShadow flag keeps the disabling from repeating.
 */
using UnityEngine;

public class BackgroundBubble : MonoBehaviour
{
	public BackgroundShadow[] shadow;
	
	private bool showingShadow = true;
	
	private void Update()
	{
		if (BackgroundScript.showingPart)
		{
			// show shadows
			showingShadow = true;
			
			for (int i=0; i<shadow.Length; ++i)
			{
				shadow[i].Refresh();
			}
		}
		else
		{
			if (showingShadow)
			{
				// hide shadows
				for (int i=0; i<shadow.Length; ++i)
				{
					shadow[i].Disable();
				}
				showingShadow = false;
			}
		}
	}
}
