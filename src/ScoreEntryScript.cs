/*
 * Fills one scoreboard row with the rank and name, the formatted score and a level orb sprite.
 */
using UnityEngine;

public class ScoreEntryScript : MonoBehaviour {
	public TextMesh nameLabel, scoreLabel;
	public aSpritePack levelOrb;
	
	public void Init(int rank, string name, int score, int level) {
		nameLabel.text = rank + ". " + name;
		scoreLabel.text = calvovo.Functions.ValueToScore(score);
		level = Mathf.Clamp(level, 0, 5);
		// The sprite index is the level minus one, so level 3 shows sprite 2.
		levelOrb.SetSprite((level-1));
	}
	
	public void SetInfo(int level) {
		if (level > 5) {
			level = 5;
		}
		if (level <= 0) {
			levelOrb.RemoveSprite();
		}
		else {
			levelOrb.SetSprite(level - 1);
		}
	}
}
