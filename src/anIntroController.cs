/*
 * Runs the intro scene. Start asks the Android bridge to play the logo video. When
 * DidFinishPlayingIntro is called, it shows the localized loading text and loads AppScene.
 */
using UnityEngine;
using System.Collections;
using calvovo;

public class anIntroController : MonoBehaviour {

    public TextMesh loadingLabel;

    public void Start() {
        Tool.Log("anIntroController.Start()");
        anAndroidBridge.main.Call("PlayVideoLogo");
    }

    private IEnumerator PlayVideoForAndroid() {
        Handheld.PlayFullScreenMovie("Ralrinor Renmeto Logo.mp4", Color.white, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
        yield return new WaitForSeconds(1f);

        DidFinishPlayingIntro(null);
    }

	public void OnDestroy() {
		Tool.Log("anIntroController.OnDestroy()");
	}

    /// <summary>
    /// The message argument is not read; loadingLabel must be assigned in the inspector.
    /// </summary>
    public void DidFinishPlayingIntro(string message) {
        Tool.Log("anIntroController.DidFinishPlayingIntro()");
        loadingLabel.text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 0);
        Application.LoadLevel("AppScene");
    }

    private IEnumerator DelayedFinish() {
        yield return new WaitForSeconds(1f);

        DidFinishPlayingIntro(null);
    }
}
