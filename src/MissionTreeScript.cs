/*
 * Shows progress as up to 18 small orbs per set that collapse into up to 5 big orbs. It also
 * animates the gain from a shown level to a current level. Init draws a static state and SetLevel
 * records the target. Run then starts a callback chain in which ShowOrb reveals one small orb
 * every 0.1 s until showingLevel reaches currentLevel. When a set of 18 fills, ShowExplosion
 * clears the small orbs and ShowBigOrb fades in the matching big orb.
 */
using UnityEngine;
using calvovo;

public class MissionTreeScript : MonoBehaviour {

	public Transform[] orbs, bigOrbs;

	public AudioClip orbShow, orbExplosion;

	int currentLevel = -1;
	int showingLevel = -1;

	public void Init(int level) {
		Debug.Log("MissionTreeScript.Init()\nlevel: " + level);

		showingLevel = level;

		// Small orbs show the remainder within the current set, e.g. level 40 lights 4 small orbs
		// and 2 big ones.
		int count = level % 18;

		for (int i = 0; i < 18; i++) {
					orbs[i].gameObject.SetActive(i < count);
		}

		// A big orb is full once its 18 small orbs are: level 17 counts none, level 18 one.
		count = level / 18;

		for (int i = 0; i < 5; i++) {
					bigOrbs[i].gameObject.SetActive(i < count);
		}
	}

	public void Init() {
			Init(0);
	}

	public void SetLevel(int level) {
		calvovo.Tool.Log("MissionTreeScrip.SetLevel(level: " + level + ")");

		currentLevel = level;
	}

	public void Run() {
		calvovo.Tool.Log("Run()");

		// When the display starts at a multiple of 18 and there is progress to show, the small
		// orbs are cleared before the chain begins.
		if (currentLevel > showingLevel && showingLevel % 18 == 0) {
			foreach (Transform orb in orbs) {
					orb.gameObject.SetActive(false);
			}
		}

		// The pitch resets here and rises by 0.1 with each orb, so the tone climbs along a run.
		orbPitch = 1f;

		ObjectController.Default.CallBack(gameObject, "ShowOrb", 1f);
	}

	float orbPitch;
	public void ShowOrb() {

		if (showingLevel >= currentLevel) {
			return;
		}

		Debug.Log("ShowOrb()");
		// The index wraps every 18, so orb 0 is reused for the first orb of each new set.
		iTween.FadeUpdate(orbs[showingLevel % 18].gameObject, 1f, 0f);
		orbs[showingLevel % 18].gameObject.SetActive(true);

		showingLevel++;

		SoundController.Default.PlayClip(orbShow, 1f, orbPitch);
		orbPitch += 0.1f;

		// After the increment, the 18th orb of a set (showingLevel 17 to 18) hands over to the
		// explosion and the ShowOrb chain stops there.
		if (((showingLevel-1) % 18) == 17) {
			ObjectController.Default.CallBack(gameObject, "ShowExplosion", 0.1f);
		} else {
			ObjectController.Default.CallBack(gameObject, "ShowOrb", 0.1f);
		}
	}
	public void ShowExplosion() {
		Debug.Log("ShowExplosion()");

		SoundController.Default.PlayClip(orbExplosion, 1f);

		// hide
		foreach (Transform orb in orbs) {
					orb.gameObject.SetActive(false);
		}

		// showingLevel / 18 counts full sets, so reaching level 18 places the burst on big orb 0.
		EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, EffectController.EffectColors.Black,  bigOrbs[(showingLevel / 18) - 1].transform.position + Vector3.back * 0.2f);

		ObjectController.Default.CallBack(gameObject, "ShowBigOrb", showingLevel / 18, 0.2f);
	}

	public void ShowBigOrb(int orbIndex) {
		Debug.Log("ShowBigOrb()");
		// orbIndex is one-based, matching the set count passed by ShowExplosion.
		bigOrbs[orbIndex-1].gameObject.SetActive(true);
		iTween.FadeUpdate(bigOrbs[orbIndex-1].gameObject, 1f, 0f);
	}
}
