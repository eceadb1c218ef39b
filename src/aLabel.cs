using UnityEngine;

/// <summary>
/// A text label (the TextMesh on its object). Text sets the text at once; Flip folds the label shut,
/// puts in the new text and opens it again.
/// </summary>
public class aLabel : MonoBehaviour {

	const float flipTime = 0.15f;

	private TextMesh label;
	private Vector3 scale;
	private string flipText;

	void Awake() {
		scale = transform.localScale;
	}

	public string Text {
		set {
			if (label == null) {
				label = GetComponent<TextMesh>();
			}
			label.text = value;
		}
	}

	public void Flip(string newText) {
		flipText = newText;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(scale.x, 0f, scale.z), "time", flipTime, "oncomplete", "FlipOver", "oncompletetarget", gameObject));
	}

	void FlipOver() {
		Text = flipText;
		iTween.ScaleTo(gameObject, scale, flipTime);
	}
}
