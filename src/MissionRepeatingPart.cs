/*
 * Fills one row of a repeating mission scroll. Each row shows one tier of missions, with a reward
 * label, mission texts, counters, pictures and icons, and plays the completion effects for that
 * tier. IsBeingShown maps the scroll slot to a tier and stores it in currentIndex. It then picks
 * the reward text from AppController's LevelGroup and MissionScroll's recent completions, and sets
 * each mission's state. Effect chains timed ObjectController callbacks for missions completed this
 * session: ShowExplosion, then ShowOrb and FlipBack. For a passed tier it also runs
 * ShowTierEffect, FlipReward and ShowTierExplosion. Each of those callbacks reads the currentIndex
 * left by the last IsBeingShown.
 */
using UnityEngine;
using System;
using calvovo;

/* ****************************************************************************** */
// Mission Scroll | MissionRepeatingPart
/* ****************************************************************************** */

public class MissionRepeatingPart : aRepeatingScrollPart {

	public Transform connectionUp;
	public aLabel rewardLabel;
	public aLabel[] missionLabels;
	public Transform[] tutorialButtons;
	public aStateSprite[] missionIcons;
	public ProfilePictureScript[] profilePictures;
	public TextMesh[] missionCount;

	private bool[] willShow = new bool[3];

	/// <summary>
	/// Tier shown by this part; -1 until IsBeingShown first runs.
	/// </summary>
	int currentIndex = -1;

	public override void IsBeingShown(int index, bool refresh) {
		// Slots count down from the top: slot 0 shows tier 29 and slot 29 shows tier 0.
		currentIndex = 29 - index;

		// The connector above the row is hidden only for tier 29, the topmost.
		connectionUp.gameObject.SetActive(currentIndex != 29);

		// Mission numbers are currentIndex * tierSize + i, e.g. tier 2 with three labels covers
		// missions 6, 7 and 8.
		int tierSize = missionLabels.Length;

		// Tiers below LevelGroup - 1 get MenuLabels text 11. Tiers at or above LevelGroup get text
		// 10 with its "1" replaced by the one-based tier, e.g. tier 4 shows 5. Only tier
		// LevelGroup - 1 depends on whether a completion is still pending.
		if (currentIndex < AppController.Default.LevelGroup - 1) {
			rewardLabel.Text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 11);
		} else
		if (currentIndex >= AppController.Default.LevelGroup) {
			rewardLabel.Text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 10).Replace("1", (currentIndex + 1).ToString());
		} else 
		// if there is no recently completed
		if (MissionScroll.main.FindRecentMission() == -1) {
			rewardLabel.Text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 11);
		} else {
			// This tier keeps the numbered text here so FlipReward can later flip it to text 11
			// during the tier effect.
			rewardLabel.Text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 10).Replace("1", (currentIndex + 1).ToString());
		}

		for (int i = 0; i < tierSize; i++) {
				missionLabels[i].Text = LanguageScript.GetText(LanguageScript.StringType.MissionMessages, currentIndex * tierSize + i);

				// The shown count is one-based, so mission 6 displays 7.
				missionCount[i].text = (currentIndex * tierSize + i + 1).ToString();

				profilePictures[i].SetLevel(currentIndex * tierSize + i);

				int missionStatus = GetMissionStatus(currentIndex * tierSize + i);

				// Missions completed this session stay blank here; ShowOrb sets their sprite once
				// the explosion has played.
				if (missionStatus == 0 || missionStatus == 2) {
					missionIcons[i].RemoveSprite();
				} else if (missionStatus == 1) {
					// The sprite changes every six tiers, e.g. tiers 0 to 5 use sprite 0 and tier
					// 13 uses sprite 2.
					missionIcons[i].SetSprite(currentIndex / 6);
				}
		}
	}

	// returns 
	// 0 : not completed
	// 1 : completed before this session
	// 2 : completed in this sesstion
	private int GetMissionStatus(int missionIndex) {
		// The mission number is cast straight to MissionType, so numbering must line up with that
		// enum.
		bool completed = AppController.Default.MissionCompleted((MissionType)missionIndex);

		if (!completed) {
	 		return 0;	
		}

		// recentlyCompleted is keyed by missionIndex % 3, so a match means this exact mission was
		// recorded by AddCompletedMission since the last CheckEffects reset.
		if (MissionScroll.main.recentlyCompleted[missionIndex % 3] == missionIndex) {
			return 2;
		} 

		return 1;
	}

	/// <summary>
	/// style is ignored, and three missions per tier are used here rather than the label count.
	/// </summary>
	public override void Effect(int style) {

		bool isThisTier = false;

		for (int i = 0; i < 3; i++) {
			int missionStatus = GetMissionStatus(currentIndex * 3 + i);

			// was completed in this session
			if (missionStatus == 2) {
				ShowExplosion(i);

				isThisTier = true;
			}
		}

		// The tier effect plays only if some mission here just completed and the tier is already
		// below LevelGroup, i.e. the player has moved past it.
		if (isThisTier && AppController.Default.LevelGroup > currentIndex) {
			ObjectController.Default.CallBack(gameObject, "ShowTierEffect", 0.4f);
		}
	}

	/// <summary>
	/// Plays the completion sound and places an explosion 0.2 along -z from the icon. It then flips
	/// the label to MenuLabels text 12, shows the orb after 0.1 s and restores the mission text
	/// after 1 s.
	/// </summary>
	void ShowExplosion(int index) {
		SoundController.Default.PlayClip(MissionScroll.main.missionCompletion, 1f);

		EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, EffectController.EffectColors.Black, missionIcons[index].transform.position + Vector3.back * 0.2f);

		missionLabels[index].Flip(LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 12));

		// Callbacks are delivered by method name through SendMessage, so these strings must match
		// the method names exactly.
		ObjectController.Default.CallBack(gameObject, "ShowOrb", index, 0.1f);
		ObjectController.Default.CallBack(gameObject, "FlipBack", index, 1f);
	}

	void ShowOrb(int index) {
		missionIcons[index].SetSprite(currentIndex / 6);

		willShow[index] = false;
	}

	void FlipBack(int index) {
			missionLabels[index].Flip(LanguageScript.GetText(LanguageScript.StringType.MissionMessages, currentIndex * 3 + index));
	}

	/// <summary>
	/// Three bursts at positions -1, 0 and 1 are staggered at 0, 0.2 and 0.4 s, and the reward
	/// label flips alongside the middle one.
	/// </summary>
	void ShowTierEffect() {
		ShowTierExplosion(-1);
		ObjectController.Default.CallBack(gameObject, "ShowTierExplosion", 0, 0.2f);
		ObjectController.Default.CallBack(gameObject, "FlipReward", 0, 0.2f);
		ObjectController.Default.CallBack(gameObject, "ShowTierExplosion", 1, 0.4f);
	}

	void FlipReward() {
			rewardLabel.Flip(LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 11));
	}

	void ShowTierExplosion(int position) {
		// Each position step shifts the burst 0.75 along x, e.g. position -1 lands at -0.75, and
		// all bursts sit 0.2 along -z.
		Animator anim =  EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, EffectController.EffectColors.Black, rewardLabel.transform.position + new Vector3(position * 0.75f, 0f, -0.2f));

		// Reparented to the label's parent so the burst moves with the row when the list scrolls.
		anim.transform.parent = rewardLabel.transform.parent;

		anim.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
		SoundController.Default.PlayClip(SoundController.Default.orbExplosion);
	}
}
