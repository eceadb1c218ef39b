/*
 * Keeps an icon sprite beside the TextMesh on the same object, on the left or right per
 * iconPosition. Start fetches the label and Update repositions the icon only when the text has
 * changed; ShowIcon toggles the icon's GameObject.
 */
using UnityEngine;

public class anIconLabel : MonoBehaviour {
	public enum IconPosition {
		Left,
		Right,
	}

	public SpriteRenderer icon;
	public IconPosition iconPosition;
	
	private TextMesh label;
	private string text;
	
	void Start () {
		label = GetComponent<TextMesh>();	
		if(label == null) {
			Debug.LogError("anIconLabel - object does not contain a valid label");
		}
	}
	
	private bool showIcon = true;

	void Update () {
		// Caching the last text means the layout is recomputed only when the text changes. The
		// label must be present, or this line fails.
		if(label.text == text) {
			return;
		}
		
		text = label.text;
		
		// The distance from the label's centre to its left edge plus half the icon width puts the
		// icon's edge against the text. Empty text centres the icon.
		float gap = label.renderer.bounds.center.x - label.renderer.bounds.min.x + icon.sprite.bounds.size.x / 2;
		if (text.Length > 0) {
			if (iconPosition == IconPosition.Left) {
				icon.transform.localPosition = new Vector3(-gap, 0, 0);
			}
			else {
				icon.transform.localPosition = new Vector3(gap, 0, 0);
			}
		}
		else {
			icon.transform.localPosition = Vector3.zero;
		}
	}

	public bool ShowIcon {
		get {
			return showIcon;
		}
		set {
			showIcon = value;
			icon.gameObject.SetActive(showIcon);
		}
	}

}
