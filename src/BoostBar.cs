/*
 * Drives a sprite and an optional child TextMesh from a single count. Awake caches both
 * components, and the private setters skip a missing one. SetGamesLeft picks the look by value: 0
 * shows the empty sprite and -1 the full sprite, both opaque and without text. Lower negatives
 * show a dimmed empty sprite, and positive counts a dimmed empty sprite with the count formatted
 * by Functions.ValueToScore.
 */
using UnityEngine;
using calvovo;

public class BoostBar : MonoBehaviour {

	public Sprite empty;
	public Sprite full;
	
	private SpriteRenderer spriteRenderer;
	private TextMesh label;

	// Use this for initialization
	public void Awake () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		if (spriteRenderer == null) {
			Debug.LogWarning(name + " (BoostBar): does not have a SpriteRenderer attached.");
		}
		label = GetComponentInChildren<TextMesh>();
	}

	// The sprite should NEVER be larger (ascocciatively) than the last one.
	public void SetGamesLeft(int left)
	{
		if (left == 0) {
			SetSprite(empty);
			spriteRenderer.color = new Color(1f, 1f, 1f, 1f);
			SetText(string.Empty);
		}
		else if (left == -1) {
			SetSprite(full);
			spriteRenderer.color = new Color(1f, 1f, 1f, 1f);
			SetText(string.Empty);
		}
		else if (left < -1) {
			SetSprite(empty);
			spriteRenderer.color = new Color(1f, 1f, 1f, 0.5f);
			SetText(string.Empty);
		}
		else {
			SetSprite(empty);
			spriteRenderer.color = new Color(1f, 1f, 1f, 0.5f);
			SetText(Functions.ValueToScore(left));
		}
	}

	private void SetSprite(Sprite sprite)
	{
		if (spriteRenderer == null) {
			return;
		}
		spriteRenderer.sprite = sprite;
	}

	private void SetText(string text)
	{
		if (label == null) {
			return;
		}
		label.text = text;
		// The text is always drawn at half alpha, whatever the count.
		label.color = new Color(1f, 1f, 1f, 0.5f);
	}



}
