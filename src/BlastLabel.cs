using UnityEngine;

/// <summary>
/// The end screen's score (the TextMesh on its object). Reset sets the text at once; Show puts in
/// the new text and blasts it in, growing from nothing to full size once delay seconds have passed.
/// </summary>
public class BlastLabel : MonoBehaviour {

	const float blastTime = 0.3f;

	private TextMesh label;
	private Vector3 scale;

	/// <summary>
	/// Taken on first use, as Reset may come while the end screen is still inactive.
	/// </summary>
	private TextMesh Label {
		get {
			if (label == null) {
				label = GetComponent<TextMesh>();
				scale = transform.localScale;
			}
			return label;
		}
	}

	public void Reset(string text) {
		Label.text = text;
	}

	public void Show(string text, float delay) {
		Label.text = text;
		iTween.ScaleUpdate(gameObject, Vector3.zero, 0);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", scale, "time", blastTime, "delay", delay));
	}
}
