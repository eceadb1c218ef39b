/*
 * Slides the mission list in and out and records which missions were completed since it was last
 * shown, then plays their effects on arrival. Show sets the buttons by style, starts a one-second
 * slide and schedules DidShow. DidShow enables input and runs CheckEffects on every pooled part,
 * then clears the record. MissionRepeatingPart reads the static main and recentlyCompleted, so
 * AddCompletedMission has to run before Show for any effect to play.
 */
using UnityEngine;
using calvovo;

/* ****************************************************************************** */
// Mission Scroll | MissionScroll
/* ****************************************************************************** */

public class MissionScroll : aRepeatingScroll {

	public aButton2 backButton;
	public aButton2 menuButton;
	public aButton2 continueButton;
	public int levelGroup;

	public AudioClip missionCompletion;

	public static MissionScroll main;

	public MissionScroll() {
		// main is assigned in the constructor, so the most recently constructed instance is the
		// one every row talks to.
		main = this;
	}

	private float delay;

	public FlashEffectScript continueButtonEffect;

	// value is index of mission (0~2)
	// if none of one has, -1
	public int[] recentlyCompleted = new int[] {-1,-1,-1};


	public void AddCompletedMission(int mission) {
		// One slot per position within a tier, e.g. mission 7 goes to slot 1; a later mission with
		// the same remainder overwrites it.
		recentlyCompleted[mission % 3] = mission;
	}


	public void Show(int style) {
		BackgroundScript.SetPartStyle(true);
		BackgroundScript.ShowPart(true);

		// slide to show
		iTween.MoveTo(gameObject, Vector3.zero, 1f);
		// DidShow fires once the one-second slide has finished, so the effects play on a list that
		// is already in place.
		ObjectController.Default.CallBack(gameObject, "DidShow", 1f);

		delay = 0f;

		switch (style)
		{
			// title
		case 0:
			backButton.gameObject.SetActive(true);
			menuButton.gameObject.SetActive(false);
			continueButton.gameObject.SetActive(false);
			break;
			// inGame
		case 1:
			backButton.gameObject.SetActive(true);
			menuButton.gameObject.SetActive(true);
			continueButton.gameObject.SetActive(false);
			break;
			// ad
		case 2:
			backButton.gameObject.SetActive(false);
			menuButton.gameObject.SetActive(false);
			continueButton.gameObject.SetActive(true);

			// Only the ad style starts the continue flash; Hide ends it every time.
			continueButtonEffect.Begin();
			break;
		default:
			backButton.gameObject.SetActive(false);
			menuButton.gameObject.SetActive(true);
			continueButton.gameObject.SetActive(false);
			break;
		}

		int recentMission = FindRecentMission();

		// no changes
		if (recentMission == -1) {
			if (AppController.Default.JustAdvanced) {
				// Slot s shows tier 29 - s, so JustAdvanced lands on tier LevelGroup + 1 and the
				// normal case on tier LevelGroup.
				ScrollTo(28 - AppController.Default.LevelGroup);
			} else {
				ScrollTo(29 - AppController.Default.LevelGroup);
			}
			return;
		}


		// Otherwise it jumps to the tier of the recorded mission, e.g. mission 7 is tier 2, shown
		// in slot 27.
		ScrollTo(29-(recentMission/3));
	}

	/// <summary>
	/// Checks slots in order 0, 1, 2 and returns the first recorded mission, not the latest one.
	/// </summary>
	public int FindRecentMission() {
		for (int i = 0; i < 3; i++) {
			if (recentlyCompleted[i] != -1) {
				return recentlyCompleted[i];
			}
		}
		return -1;
	}	

	void DidShow()
	{
		// isOn is set directly rather than through IsOn, so neither Refresh nor DidChangeState
		// runs here.
		isOn = true;
		isScrolling = false;
		CheckEffects();
	}

	void CheckEffects()
	{
		foreach (aRepeatingScrollPart part in parts) {
			part.Effect(0);
		}

		// Cleared after the effects so a later redraw treats these missions as completed before
		// this session.
		recentlyCompleted[0] = -1;
		recentlyCompleted[1] = -1;
		recentlyCompleted[2] = -1;
	}

	public void Hide()
	{
		isOn = false;

		// Moves the list 14 units to the right over one second; DidHide hides the background part
		// after the same second.
		iTween.MoveTo(gameObject, Vector3.right * 14f, 1f);

		BackgroundScript.SetPartStyle(false);


		ObjectController.Default.CallBack(gameObject, "DidHide", 1f);

		continueButtonEffect.End();
	}

	public void DidHide()
	{
		BackgroundScript.ShowPart(false);
	}

	public float GetDelay()
	{
		delay += 1;
		// Returns 0, 1, 2 and so on for successive calls after Show resets it.
		return (delay-1f);
	}
}
