using UnityEngine;

/// <summary>
/// A TextMesh whose text is entry index of table type in LanguageScript. It registers itself when it
/// first takes its text, and takes it again in the new language on each language change.
/// </summary>
public class aLanguageLabel : MonoBehaviour {

	public LanguageScript.StringType type;
	public int index;

	private TextMesh label;

	void Start() {
		label = GetComponent<TextMesh>();
		label.text = LanguageScript.GetText(this, type, index);
	}

	/// <summary>
	/// Reads without the label: LanguageScript is going through its registered labels.
	/// </summary>
	public void DidUpdateLanguage() {
		label.text = LanguageScript.GetText(type, index);
	}
}
