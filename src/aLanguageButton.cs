using UnityEngine;

/// <summary>
/// A button whose label (the TextMesh under it, as aButton2.Label finds it) is entry index of table
/// type in LanguageScript. It registers itself once, and relabels on each language change.
/// </summary>
public class aLanguageButton : MonoBehaviour {

	public LanguageScript.StringType type;
	public int index;

	private TextMesh label;

	void Start() {
		label = GetComponentInChildren<TextMesh>();
		LanguageScript.RegisterButton(this);
		DidUpdateLanguage();
	}

	public void DidUpdateLanguage() {
		label.text = LanguageScript.GetText(type, index);
	}
}
