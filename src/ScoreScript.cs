/*
 * Animated score counter on a TextMesh. Set picks a target and a duration, and Update moves the
 * shown value toward it in a straight line each frame, formatting it through
 * calvovo.Functions.ValueToScore between a prefix and a suffix. An optional counter sound plays
 * during the count and stops when it ends.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {

	public float updateSpeed = 0.8f;
	public int soundIndex = -1;
	public TextMesh scoreLabel;
	public CounterSoundScript soundCtrl;

	bool pause;
	int score;
	int target = -1;
	float time;
	float distance;
	string preText;
	string postText;
	
	void Awake() {
		scoreLabel = gameObject.GetComponent("TextMesh") as TextMesh;
	}

	/// <summary>
	/// Stops a running count; the reset value is the new target.
	/// </summary>
	public void Reset(int score, bool showZero = true, string preText = "", string postText = "") {
		this.score = score;
		target = score;
		time = 0;
		this.preText = preText;
		this.postText = postText;
		if (showZero || score != 0) {
			scoreLabel.text = preText + calvovo.Functions.ValueToScore(score) + postText;
		} else {
			scoreLabel.text = string.Empty;
		}
		pause = false;
	}

	void Update () {
		if (pause) {
			return;
		}
		// time counts down to 0 and score is the target minus the part of the gap still left.
		// Example: from 100 to 500 over 0.8 s gives a distance of 500 per second, so with 0.2 s
		// left the score shows 400.
		if (time > 0) {
			time -= Time.deltaTime;
			if (time < 0) {
				time = 0;
				score = target;
				scoreLabel.text = preText + calvovo.Functions.ValueToScore(score) + postText;
				if (soundCtrl != null) {
					soundCtrl.Stop();
				}
			} else {
				score = target - (int)(time * distance);
				scoreLabel.text = preText + calvovo.Functions.ValueToScore(score) + postText;
			}
		}
	}
	
	public void Set(int newScore, float updateTime) {
		// A repeated target is ignored, so the count and the sound do not restart.
		if (newScore == target) {
			return;
		}
		Debug.Log("ScoreScript(" + name + ").Set(newScore: " + newScore + ", updateTime: " + updateTime + ")");
		target = newScore;
		// An updateTime of 0 jumps straight to the target, a negative one uses updateSpeed, and
		// any other value is the count's duration.
		if (updateTime == 0) {
			score = target;
			scoreLabel.text = preText + calvovo.Functions.ValueToScore(score) + postText;
		} else if (updateTime < 0) {
			time = updateSpeed;
		} else {
			time = updateTime;
		}
		distance = (target - score)/time;
		if (soundIndex >= 0) {
			soundCtrl.Play(soundIndex);
		}
	}

	public void Set(int newScore, float updateTime, string preText, string postText) {
		this.preText = preText;
		this.postText = postText;
		Set(newScore, updateTime);
	}

	public void Set(int newScore) {
		Set(newScore, -1);
	}
	public int Score {
		get { return score; }
	}
	public bool Pause {
		get {return pause;}
		// Pausing freezes the count; unpausing redraws the label with the current score.
		set {
			pause = value;
			if (!pause) {
				scoreLabel.text = preText + calvovo.Functions.ValueToScore(score) + postText;
			}
		}
	}

	public void SetText(string text){
		scoreLabel.text = text;
	}
}
