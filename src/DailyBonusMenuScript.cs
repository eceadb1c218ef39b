/*
 * Drives the daily bonus menu from a count of consecutive days, clamped to 0 to 9. Earlier days
 * are marked as received, the current day as claimable or already claimed, and later days get
 * countdown labels. The claimed day is kept in PlayerPrefs through DailyStatus, and comparing it
 * with the current day decides whether the claim button or the OK button shows. Button releases
 * arrive through IsButtonDelegate: index 1 claims and index 2 hands control to AppController. A
 * claim stores the day in PlayerPrefs and in the static claimedBoost, fades in the OK button and
 * ends the current-boost animation.
 */
using System;
using UnityEngine;

public class DailyBonusMenuScript : MonoBehaviour, IsButtonDelegate
{
	private static readonly string keyDaily = "LastDailyStatus";

	public TextMesh[] dayTexts;
	public SpriteRenderer[] boostIcons;

	public aButton2 claimButton;
	public aButton2 okButton;
	
	public aSpritePack currentBonus;
	public TextMesh currentBonusLabel;

	public BoostSelection2 boostSelection;			// animation for boost image
	public BoostSelection2 currentBoostSelection;	// animation for current boost

	public static int DailyStatus
	{
		get
		{
			// Returns -1 when nothing has been stored, so on a first run no day from 0 to 9
			// matches.
			return PlayerPrefs.GetInt(keyDaily, -1);
		}
		set
		{
			PlayerPrefs.SetInt(keyDaily, value);
		}
	}
	
	/// <summary>
	/// Stays -1 until DidTapClaimButton records the claimed day.
	/// </summary>
	public static int claimedBoost = -1;

	#region IsButtonDelegate implementation

	void IsButtonDelegate.DidPressButton (int index)
	{
	}

	void IsButtonDelegate.DidReleaseButton (int index)
	{
		switch (index)
		{
		case 1:
			DidTapClaimButton();
			break;
			
		case 2:
			AppController.Default.TapBonusContinue();
			break;
		}
	}

	#endregion

	private int day;

	public void SetState(int consecutiveDays)
	{
		day = consecutiveDays;
		
		// Clamps the input, for example 12 becomes 9 and -3 becomes 0.
		if (day < 0)
		{
			day = 0;
		}
		else if (day > 9)
		{
			day = 9;
		}

		currentBonus.SetSprite(day);
		currentBonusLabel.text = LanguageScript.GetText(LanguageScript.StringType.Boosts, day);

		// set up days before the current day
		for (int i=0; i<day; ++i)
		{
			dayTexts[i].text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 5);
			boostIcons[i].color = new Color(1,1,1,1);
		}

		// The claim is matched by day index only: if the stored status equals this day, the menu
		// treats it as already claimed.
		if (day >= 0 && day < dayTexts.Length && day != DailyStatus)
		{
			// set up the current day
			dayTexts[day].text = string.Empty;
			okButton.gameObject.SetActive(false);
			claimButton.gameObject.SetActive(true);
			boostIcons[day].color = new Color(1,1,1,0.5f);
			
			// start effects
			boostSelection.transform.parent = boostIcons[day].transform;
			boostSelection.transform.localPosition = Vector3.back * 0.1f;
			boostSelection.Begin();
			currentBoostSelection.Begin();

		}
		else
		{
			// already claimed today
			dayTexts[day].text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 5);
			okButton.gameObject.SetActive(true);
			claimButton.gameObject.SetActive(false);
			boostIcons[day].color = new Color(1,1,1,1);
			
			// show selection animation on the boost icon
			boostSelection.transform.parent = boostIcons[day].transform;
			boostSelection.transform.localPosition = Vector3.back * 0.1f;
			boostSelection.Begin();

			currentBoostSelection.gameObject.SetActive(false);
		}

		// set up days after the current day
		for (int i=day+1; i<dayTexts.Length; ++i)
		{
			// With day 3, index 4 gets label 6, and index 6 gets label 7 with its "2" replaced by
			// "3".
			int daysAhead = i-day;
			if (daysAhead == 1)
			{
				dayTexts[i].text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 6);
			}
			else
			{
				dayTexts[i].text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 7).Replace("2", daysAhead.ToString());
			}
			boostIcons[i].color = new Color(1,1,1,0.5f);
		}
	}

	void DidTapClaimButton()
	{
		DailyStatus = day;
		claimButton.gameObject.SetActive(false);
		
		var blink = claimButton.GetComponent<BlinkScript>();
		if (blink != null)
		{
			blink.Stop();
		}
		
		okButton.gameObject.SetActive(true);
		// Setting alpha to 0 at once and then fading to 1 over 0.5 s makes the button appear from
		// fully transparent.
		iTween.FadeUpdate(okButton.gameObject, 0, 0);
		iTween.FadeTo(okButton.gameObject, 1, 0.5f);
		
		dayTexts[day].text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 5); // set received label
		boostIcons[day].color = new Color(1,1,1,1); // set full visibility
		
		claimedBoost = day;
		
		//remove current boost selection
		currentBoostSelection.End();

	}
}
