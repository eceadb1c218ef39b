/*
 * Sets up a two-button dialog in one of two styles chosen by Setup. Style 0 hides both buttons at
 * first. After 2 s, ObjectController calls ShowOkButton and ShowCancelButton, which fade each
 * button in over 1 s while it is deactivated and activate it 1 s later. Style 1 shows only the OK
 * button at once, with a single text line. Other style values are stored but change nothing on
 * screen.
 */
using UnityEngine;

public class DefuseChatScript : MonoBehaviour {
	public aButton okButton = null;
	public aButton cancelButton = null;
	
	public TextMesh label1 = null;
	public TextMesh label2 = null;
	
	/// <summary>
	/// Stays -1 until Setup runs; Style exposes it read-only.
	/// </summary>
	private int style = -1;
	
	public void Setup(int style)
	{
		this.style = style;
		
		if (style == 0) // tap again to defuse
		{
			okButton.gameObject.SetActive(false);
			ObjectController.Default.CallBack(this.gameObject, "ShowOkButton", 2.0f);
			okButton.SetLabel(LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 71));
			
			cancelButton.gameObject.SetActive(false);
			ObjectController.Default.CallBack(this.gameObject, "ShowCancelButton", 2.0f);
			cancelButton.SetLabel(LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 72));
			
			label1.text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 69);
			label2.text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 70);
			
			
		}
		else if (style == 1) // mission failed
		{
			okButton.gameObject.SetActive(true);
			okButton.SetLabel(LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 74));
			
			cancelButton.gameObject.SetActive(false);
			
			label1.text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 73);
			label2.text = string.Empty;
		}
	}
	
	void ShowOkButton()
	{
		okButton.gameObject.SetActive(true);
		// The button stays deactivated during the 1 s fade and is activated only when the
		// ActivateOkButton callback fires at the fade's end.
		okButton.Deactivate();
		iTween.FadeUpdate(okButton.gameObject, 0, 0);
		iTween.FadeTo(okButton.gameObject, 1, 1.0f);
		
		ObjectController.Default.CallBack(this.gameObject, "ActivateOkButton", 1.0f);
	}
	
	void ShowCancelButton()
	{
		cancelButton.gameObject.SetActive(true);
		// Same sequence as ShowOkButton, ending in ActivateCancelButton 1 s later.
		cancelButton.Deactivate();
		iTween.FadeUpdate(cancelButton.gameObject, 0, 0);
		iTween.FadeTo(cancelButton.gameObject, 1, 1.0f);
		
		ObjectController.Default.CallBack(this.gameObject, "ActivateCancelButton", 1.0f);
	}
	
	void ActivateOkButton()
	{
		okButton.Activate();
	}
	
	void ActivateCancelButton()
	{
		cancelButton.Activate();
	}
	
	public int Style {
		get {
			return style;
		}
	}
}
