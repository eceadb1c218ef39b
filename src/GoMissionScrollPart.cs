/*
 * Gives each button in a scroll row its mission index and a label: "DONE" for completed missions,
 * otherwise the one-based number.
 */
using UnityEngine;

public class GoMissionScrollPart : aRepeatingScrollPart 
{
	public aButton[] missionButtons;
	
	public TextMesh proffesorChat;
	
	private int currentIndex = -1;
	
	public override void IsBeingShown(int index, bool refresh) 
	{
		if ((index == 9 - currentIndex) && !refresh) return;
		
		// Rows count backwards, so index 0 shows block 9.
		currentIndex = 9 - index;
		
		int n = missionButtons.Length;
		// With three buttons, block 9 covers missions 27 to 29.
		int firstIndex = currentIndex * n;

		for (int i = 0; i < n; i++) 
		{
			missionButtons[i].index = firstIndex + i;
			
			TextMesh text = missionButtons[i].GetComponentInChildren<TextMesh>();
			if (text != null)
				
				text.text = (AppController.Default.Levels > (firstIndex + i)) ? "DONE" : (firstIndex + i + 1).ToString();
		}
	}
}
