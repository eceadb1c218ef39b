/*
 * Floating score label that fades in after an optional delay while drifting up 0.5 units, then
 * scales to full size and destroys itself. Call Init or InitText first and then Run. A
 * three-second lifetime in Update removes it even if the tween chain never finishes.
 */
using UnityEngine;

public class ScoreBubble : MonoBehaviour {

	private float showTime = 0.25f;
	private float riseTime = 1f;
	private float fadeTime = 0.5f;
	/// <summary>
	/// Countdown in seconds; Update destroys the object when it drops below zero.
	/// </summary>
	private float lifeTime = 3f;
	private float showDelay;
	private float riseDelay;
	private float fadeDelay;

	TextMesh textMesh;
	int bubbleType;

	void Awake() {
		textMesh = (TextMesh)GetComponent("TextMesh");
		if (textMesh == null) {
			Debug.LogWarning(name + " : No text mesh assigned");
		}
	}

	void Update() {
		lifeTime -= Time.deltaTime;
		if (lifeTime < 0) {
			Destroy(gameObject);
		}
	}

	public void InitText(string text, Color color) {
		textMesh.text = text;
		textMesh.renderer.material.color = color;
		iTween.FadeUpdate(gameObject, 0, 0);
	}

	public void InitText(string text) {
		InitText(text, Color.white);
	}

	public void Init(int scoreInfo) {
		// scoreInfo:	【(スコア*10) + 表示タイプ】 …… タイプ(1:guideBreak(1.5倍速), 2:cobo(2倍速), 3:num target ok (未使用)
		bubbleType = scoreInfo % 10;
		int score = scoreInfo/10;

		textMesh.text = score.ToString();
		// Colour bands: under 400 white, 400 to 1499 pale yellow, 1500 and up pale magenta.
		if(score < 400)
			textMesh.renderer.material.color = new Color(1,1,1);
		else if(score < 1500)
			textMesh.renderer.material.color = new Color(1,1,0.7f);
		else
			textMesh.renderer.material.color = new Color(1,0.7f,1);
		// Starts fully transparent so Show can fade it in.
		iTween.FadeUpdate(gameObject, 0, 0);
	}

	public void Init(int scoreInfo, float showDelay) {
		this.showDelay = showDelay;
		Init(scoreInfo);
	}

	public void Init(int scoreInfo, float showTime, float showDelay, float riseTime, float riseDelay, float fadeTime, float fadeDelay) {
		this.showTime = showTime;
		this.showDelay = showDelay;
		this.riseTime = riseTime;
		this.riseDelay = riseDelay;
		this.fadeTime = fadeTime;
		this.fadeDelay = fadeDelay;
		Init(scoreInfo);
	}

	public void Run() {
		Show ();
	}
   
	void Show() {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.7, "delay", showDelay, "onComplete", "ScaleUp", "onCompleteTarget", gameObject));
		iTween.MoveBy(gameObject, iTween.Hash("amount", new Vector3(0, 0.5f, 0), 
											  "time", 3f,
											  "delay", showDelay));
	}
	
	void ScaleUp() {
		Vector3 scale = new Vector3(1,1,1);
		// Type 2 scales over 2 s, type 1 over 1.5 s, any other over 1 s, and then Destroy runs.
		float scaleTime = (bubbleType == 2 ? 2f :  (bubbleType == 1 ? 1.5f : 1.0f));

		iTween.ScaleTo(gameObject, iTween.Hash("scale", scale, "time", scaleTime, "onComplete", "Destroy", "onCompleteTarget", gameObject));
	}
	
	/// <summary>
	/// Named target for iTween's onComplete, which calls the method by name.
	/// </summary>
	void Destroy() {
		Destroy(gameObject);
	}
}
