/*
 * Shows ten boost buttons one after another, brightens the ones the player's consecutive-day count
 * reaches, and turns a button release into a boost selection. BlinkOff and BlinkOn can flash all
 * boosts by calling each other until blinkCount reaches two.
 */
using UnityEngine;
using calvovo;

public class BoostMenuScript : MonoBehaviour, IsButtonDelegate
{
	const int boostCount = 10;

	public AudioClip boostShowSound;
	public aButton2[] boosts;
	public BoostSelection2[] boostSelection;
	int blinkCount;

	public static BoostMenuScript Default;
	/// <summary>
	/// The constructor sets Default, so the last instance created is the one other scripts reach.
	/// </summary>
	public BoostMenuScript()
	{
		Default = this;
	}

	public void ShowBoosts()
	{
		for (int i = 0; i < boostCount; i++)
		{
			// Boost i gets delay i*0.1+1, so boost 0 fires at 1.0 and boost 9 at 1.9.
			ObjectController.Default.CallBack(gameObject, "ShowBoost", i, i * 0.1f + 1);
			blinkCount = 0;
		}
	}
	public void ShowBoost(int i)
	{

		SoundController.Default.PlayClip(boostShowSound, 1, 1 + i * 0.06f);

		boosts[i].gameObject.SetActive(true);
		// Boost 0 counts as unlocked even at zero consecutive days. Locked boosts are shown at
		// half alpha instead.
		if (AppController.Default.ConsecutiveDays >= i)
		{
			iTween.FadeUpdate(boosts[i].gameObject, 1, 0);
			if (BoostController.Default.IsSelected(i))
			{
				boostSelection[i].Begin();
			}
		}
		else
		{
			iTween.FadeUpdate(boosts[i].gameObject, 0.5f, 0);
		}
	}

	void BlinkOff()
	{
		for (int i = 0; i < boostCount; i++)
		{
			boosts[i].gameObject.SetActive(false);
		}
		ObjectController.Default.CallBack(gameObject, "BlinkOn", 0.1f);
	}
	void BlinkOn()
	{
		SoundController.Default.PlayClip(boostShowSound);
		blinkCount++;

		for (int i = 0; i < boostCount; i++)
		{
			boosts[i].gameObject.SetActive(true);
		}
		// The chain ends after the second BlinkOn, so the boosts are left visible.
		if (blinkCount >= 2) return;
		ObjectController.Default.CallBack(gameObject, "BlinkOff", 0.2f);

	}

	public void DidPressButton(int index)
	{

	}
	public void DidReleaseButton(int index)
	{
		// Button indexes are 1-based. Values 1 to 10 select boosts 0 to 9, and anything else is
		// ignored.
		if (index < 1 || index > boostCount) return;
		BoostController.Default.SelectBoost(index - 1);
	}
}
