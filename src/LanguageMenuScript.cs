/*
 * Runs a language picker. Reset hides the OK button, sets the static selectedLanguage to -1 and
 * draws every label unselected. Releasing button index 0 confirms the choice. Indices 1 up to the
 * label count pick language index-1, highlight that label with the selected font and material, and
 * fade in the OK button the first time. Confirming hands the choice to AppController only for
 * indices 0 to 3.
 */
using UnityEngine;

public class LanguageMenuScript : MonoBehaviour, IsButtonDelegate {
	
	public TextMesh[] languageLabels;
	
	public Font selectedFont;
	public Font unselectedFont;
	
	public Material selectedMaterial;
	public Material unselectedMaterial;
	
	public aButton2 okButton;
	
	public static int selectedLanguage = -1;
	public void Reset()
	{
		// reset ok button
		iTween.FadeUpdate(okButton.gameObject, 0, 0);
		okButton.gameObject.SetActive(false);
		
		//select language to -1
		selectedLanguage = -1;
		
		// reset label & material
		for (int i=0; i<languageLabels.Length; ++i)
		{
			languageLabels[i].text = LanguageScript.languageNames[i];
			languageLabels[i].font = unselectedFont;
			languageLabels[i].renderer.material = unselectedMaterial;
		}
	}
	
	public void TapLanguageButton(int index)
	{
		selectedLanguage = index;
		for (int i=0; i<languageLabels.Length; ++i)
		{
			if (i == index)
			{
				// set selected
				languageLabels[i].text = LanguageScript.languageNames[i];
				languageLabels[i].font = selectedFont;
				languageLabels[i].renderer.material = selectedMaterial;
			}
			else
			{
				// set unselected
				languageLabels[i].text = LanguageScript.languageNames[i];
				languageLabels[i].font = unselectedFont;
				languageLabels[i].renderer.material = unselectedMaterial;
			}
		}
		
		// show ok button
		if (!okButton.gameObject.activeSelf)
		{
			okButton.gameObject.SetActive(true);
			iTween.FadeTo(okButton.gameObject, 1, 0.5f);
		}
	}
	
	void TapLanguageOk()
	{
		// go back to main menu
		if (selectedLanguage >= 0 && selectedLanguage < 4)
			AppController.Default.DidSelectLanguage((LanguageScript.Languages)selectedLanguage);
	}
	
	#region IsButtonDelegate implementation
	public void DidPressButton (int index)
	{
		// nothing happens here
	}
	
	public void DidReleaseButton (int index)
	{
		if (index == 0)
		{
			// ok button
			TapLanguageOk();
		}
		else if (index >= 1 && index <= languageLabels.Length)
		{
			// language button
			TapLanguageButton(index-1);
		}
	}
	#endregion
	
}
