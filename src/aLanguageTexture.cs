using UnityEngine;

/// <summary>
/// A picture with words on it, drawn once per language: sprites holds one sprite per language in
/// LanguageScript.Languages order. It registers itself once, and swaps sprite on each language change.
/// </summary>
public class aLanguageTexture : MonoBehaviour {

	public Sprite[] sprites;

	private SpriteRenderer painter;

	void Start() {
		painter = GetComponent<SpriteRenderer>();
		LanguageScript.RegisterTexture(this);
		DidUpdateLanguage();
	}

	public void DidUpdateLanguage() {
		painter.sprite = sprites[(int)LanguageScript.Language];
	}
}
