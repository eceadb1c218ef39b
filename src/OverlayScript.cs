/*
 * Runs a modal overlay whose bubble sprites grow from zero to full size, show a title, a message,
 * an optional extra object, info text and up to two buttons picked by an OverlayStyle, and then
 * shrink away. Show starts the grow and has ObjectController call ShowText one second later. Hide
 * fades the text through HideText and schedules HideBubbles, which starts the shrink. FixedUpdate
 * steps the shared currentSize by modifier and calls DidFinishTransition at either end, which
 * fires the one-shot callback given to Show. Button releases go to the per-button tap callbacks,
 * or hide the overlay when none is set.
 */
using UnityEngine;

public class OverlayScript : MonoBehaviour, IsButtonDelegate {
	/// <summary>
	/// Tip categories by AppController high score: below 6000 uses category 0, 6000 to 12999 uses
	/// category 1, and 13000 or more uses category 2.
	/// </summary>
	public const int tipScoreLimit1 = 6000;
	public const int tipScoreLimit2 = 13000;
    /// <summary>
    /// Growth per FixedUpdate step while showing: after 43 steps 0.4*43 = 17.2 exceeds maxSize, so
    /// the size clamps to 17 and the grow ends.
    /// </summary>
    private const float modifierValue = 0.4f;
    private const float maxSize = 17.0f;

    /// <summary>
    /// Set in the constructor to the last instance built, so other scripts can reach the overlay
    /// without holding a reference.
    /// </summary>
    public static OverlayScript Default;

    public Transform[] bubbles;
    public aButton2 okButton;
    public aButton2 cancelButton;
    public TextMesh titleLabel;
    public TextMesh messageLabel;
    public TextMesh okButtonLabel;
    public TextMesh cancelButtonLabel;
    public MissionTreeScript missionTree;
    public GameObject infoText;
    public DailyBonusMenuScript bonusMenu;
    public GameObject[] extraObjects;
    public GameObject[] imageTips;
    public BoxCollider overlayCollider;
    public LanguageMenuScript languageMenu;
    public aButton2 noBuyButton;

    /// <summary>
    /// Signed change of currentSize per step: +0.4 while growing, -0.8 while shrinking, and 0 once
    /// a transition has finished.
    /// </summary>
    private float modifier;
    private float currentSize;
    private int currentTransition; // 0: No Transition, 1: Showing Transition, 2: Hiding Transition
    private bool isShowing;
    private OverlayStyle style;
    /// <summary>
    /// One-shot target and method that are broadcast when a grow or shrink ends;
    /// DidFinishTransition clears them.
    /// </summary>
    private GameObject callbackTarget;
    private string callbackMethod;
    /// <summary>
    /// Per-button tap handlers set through SetTapCallback: button 0 is OK and any other value is
    /// cancel.
    /// </summary>
    private GameObject okCallbackTarget;
    private string okCallbackMethod;
    private GameObject cancelCallbackTarget;
    private string cancelCallbackMethod;

    /// <summary>
    /// Maps each OverlayStyle ordinal to an index in extraObjects that is faded in with that
    /// style's text. An entry of -1, or one past the end of the array, means no extra object.
    /// Entries are matched by position, so they must follow the enum's order.
    /// </summary>
    static int[] extra = new int[] {
			-1,

			1, 0,

			1, 1, -1, -1, -1, -1, // mission, premaxad1, maxad1, premaxad2, maxad2, completetuto
			-1, -1, -1, -1, -1, -1, //Test 1, Test 2, Shop Buy, Shop Select, Mission Detail, ResetHighscore


			-1,
			-1,
			1,

 			3,	// nonstop
			4, // gameend
			-1, // find number target
			5, 		// FeverTime
			-1,
			6,	// Shopsale
			1, //Date Seed
			7,	// sessiondone
	};
    /// <summary>
    /// Per-style flags, indexed by OverlayStyle ordinal like extra, that choose whether infoText
    /// fades in with the style's text and fades out in HideText.
    /// </summary>
    static bool[] showInfo = new bool[] { 
		false,
		false, 
		false,
		false, 
		false, false, false, false, false,false, false, false , false, false, 
		false, false, false, false, false,false, 
		true,
		true,
		false,
		true,
		false,
		false,
	};

    public OverlayScript() {        
        Default = this;
    }

    
    /// <summary>
    /// Scatters each bubble to a random spot and flattens it to zero width and height, so the grow
    /// starts from nothing.
    /// </summary>
    public void ResetPositions() {
        for (int i = 0; i < bubbles.Length; i++) {
            bubbles[i].localPosition = GenerateBubblePosition();
            bubbles[i].localScale = new Vector3(0, 0 ,1);
        }
    }

    /// <summary>
    /// Does nothing unless a transition is running. The grow clamps at maxSize and marks the
    /// overlay shown; the shrink clamps at 0 and marks it hidden. Both ends call
    /// DidFinishTransition, which zeroes modifier and the transition. The scale is applied after
    /// the clamp so the last step lands exactly on 17 or 0.
    /// </summary>
    void FixedUpdate() {
        if (currentTransition == 0) {
            return;
        }
        currentSize += modifier;
        if (currentSize > maxSize) {
            currentSize = maxSize;
            DidFinishTransition();
            isShowing = true;
        } else if (currentSize < 0) {
            currentSize = 0;
            DidFinishTransition();
            isShowing = false;
        }
        for (int i = 0; i < bubbles.Length; i++) {
            bubbles[i].localScale = new Vector3(currentSize, currentSize, 1);
        }
    }

    /// <summary>
    /// The callback is broadcast down the target's hierarchy, not only to the target itself. It
    /// is cleared first, so it fires once, for the transition it was given with.
    /// </summary>
    void DidFinishTransition() {
        // The target is copied and cleared before the broadcast, so a handler that calls Show
        // again keeps the new callback it sets.
        modifier = 0;
        currentTransition = 0;
        GameObject target = callbackTarget;
        callbackTarget = null;
        if (target != null && callbackMethod != null) {
            target.BroadcastMessage(callbackMethod);
        }
    }
    
    /// <summary>
    /// Returns at once while any transition runs, dropping that call's callback as well. depth sets
    /// the overlay's z position. The collider is switched on here and off in HideBubbles. A None
    /// style grows the bubbles without any text.
    /// </summary>
    public void Show(OverlayStyle style, float depth, GameObject callbackTarget, string callbackMethod) {
        if (currentTransition != 0) {
            return;
        }
        transform.position = new Vector3(0, 0, depth);
        ResetPositions();
        this.callbackTarget = callbackTarget;
        this.callbackMethod = callbackMethod;
        currentTransition = 1;
        modifier = modifierValue;
        overlayCollider.gameObject.SetActive(true);
        this.style = style;
        if (style != OverlayStyle.None) {
            ObjectController.Default.CallBack(gameObject, "ShowText", 1.0f);
        }
    }

    public void Show(OverlayStyle style, float depth) {
        Show(style, depth, null, null);
    }

    /// <summary>
    /// Overloads fill in depth -4.8 and no callback.
    /// </summary>
    public void Show(OverlayStyle style) {
        Show(style, -4.8f, null, null);
    }

    public void Show() {
        Show(OverlayStyle.None, -4.8f, null, null);
    }

    /// <summary>
    /// Swaps the content of a shown overlay without shrinking it. HideText resets style to None, so
    /// the new style is assigned after that call. The new text is scheduled one second later.
    /// </summary>
    public void Switch(OverlayStyle style) {
        HideText();
        this.style = style;
        currentTransition = 1;
        if (style != OverlayStyle.None) {
            ObjectController.Default.CallBack(gameObject, "ShowText", 1.0f);
        }
    }

    /// <summary>
    /// Passing a null target or method clears that handler, so a later tap falls back to Hide.
    /// </summary>
    public void SetTapCallback(int button, GameObject tapCallbackTarget, string tapCallbackMethod, bool shouldHideOnTap) {
        if (button == 0) {
            okCallbackTarget = tapCallbackTarget;
            okCallbackMethod = tapCallbackMethod;
        } else {
            cancelCallbackTarget = tapCallbackTarget;
            cancelCallbackMethod = tapCallbackMethod;
        }
    }

    public void SetTapCallback(int button, GameObject tapCallbackTarget, string tapCallbackMethod) {
        SetTapCallback(button, tapCallbackTarget, tapCallbackMethod, true);
    }

    /// <summary>
    /// Fades the title, message, active buttons, the style's extra object and info text to zero
    /// over 0.5 s, and hides image tips at once. It reads style before setting it to None, so it
    /// must run before a new style is set. The early return blocks a second fade while one is under
    /// way.
    /// </summary>
    void HideText() {
        if (currentTransition == 2) {
            return;
        }
        currentTransition = 2;
        iTween.FadeTo(titleLabel.gameObject, 0, 0.5f);
        iTween.FadeTo(messageLabel.gameObject, 0, 0.5f);
        if (okButton.gameObject.activeInHierarchy) {
            iTween.FadeTo(okButton.gameObject, 0, 0.5f);
        }
        if (cancelButton.gameObject.activeInHierarchy) {
            iTween.FadeTo(cancelButton.gameObject, 0, 0.5f);
        }
        int i = extra[(int)style];
        if (i >= 0 && i < extraObjects.Length) {
            // DidHideExtra deactivates the object when its fade ends; the index is passed as the
            // oncomplete parameter.
            iTween.FadeTo(extraObjects[i], iTween.Hash("alpha", 0, "time", 0.5f, "oncomplete", "DidHideExtra", "oncompletetarget", gameObject, "oncompleteparams", i));
        }
        if (showInfo[(int)style]) {
            iTween.FadeTo(infoText, 0, 0.5f);
        }
        foreach (GameObject obj in imageTips) {
            obj.SetActive(false);
        }
        style = OverlayStyle.None;
    }

    void DidHideExtra(int index) {
        extraObjects[index].SetActive(false);
    }

    public void Hide(GameObject callbackTarget, string callbackMethod) {
        HideText();
        // HideBubbles begins the shrink only after the 0.5 s text fade.
        ObjectController.Default.CallBack(gameObject, "HideBubbles", 0.5f);
    }

    public void Hide() {
        Hide(null, null);
    }

    /// <summary>
    /// Random spot between -4 and 4 in x and between -6 and 6 in y, in local units.
    /// </summary>
    Vector3 GenerateBubblePosition() {
        return new Vector3(Random.Range(-4.0f, 4.0f), Random.Range(-6.0f, 6.0f), 0);
    }
    /// <summary>
    /// A button appears only when LanguageScript has a label for this style in that slot (0 OK, 1
    /// cancel), and it starts at alpha 0. A lone OK button sits at x=2 for the listed styles and at
    /// x=0 for the rest. With both buttons, OK sits at x=2 and cancel at x=-2.
    /// </summary>
    void ShowButtons(OverlayStyle style) {
        if (LanguageScript.GetButtonText((int)style, 0) != null) {
            okButton.gameObject.SetActive(true);
            iTween.FadeUpdate(okButton.gameObject, 0, 0);
        } else {
            okButton.gameObject.SetActive(false);
        }
        if (LanguageScript.GetButtonText((int)style, 1) != null) {
            cancelButton.gameObject.SetActive(true);
            iTween.FadeUpdate(cancelButton.gameObject, 0, 0);
        } else {
            cancelButton.gameObject.SetActive(false);
        }

        if (LanguageScript.GetButtonText((int)style, 1) == null) {
            if (LanguageScript.GetButtonText((int)style, 0) != null) {
                if (style == OverlayStyle.TipMessage || style == OverlayStyle.TutorialIntro || style == OverlayStyle.TutorialMid || style == OverlayStyle.TutorialEnd ||style == OverlayStyle.BoostTutorial || style == OverlayStyle.MaxAd1 || style == OverlayStyle.MaxAd2) {
					okButton.transform.localPosition = new Vector3(2, -6, -0.1f);
				} else {
					okButton.transform.localPosition = new Vector3(0, -6, -0.1f);
				}
                okButtonLabel.text = LanguageScript.GetButtonText((int)style, 0);
                iTween.FadeTo(okButton.gameObject, 1, 0.5f);
            }
        } else {
            okButton.transform.localPosition = new Vector3(2, -6, -0.1f);
            okButtonLabel.text = LanguageScript.GetButtonText((int)style, 0);
            iTween.FadeTo(okButton.gameObject, 1, 0.5f);
            cancelButton.transform.localPosition = new Vector3(-2, -6, -0.1f);
            cancelButtonLabel.text = LanguageScript.GetButtonText((int)style, 1);
            iTween.FadeTo(cancelButton.gameObject, 1, 0.5f);
        }
        // For MaxAd2 the noBuyButton is hidden first and comes back two seconds later through
        // ShowNoBuyButton.
        if (style == OverlayStyle.MaxAd2) {
            noBuyButton.gameObject.SetActive(false);
            ObjectController.Default.CallBack(gameObject, "ShowNoBuyButton", 2.0f);
        }
    }

    public void ShowNoBuyButton() {
        noBuyButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// ObjectController calls this after the grow delay. It sets the title and message to alpha 0,
    /// fills them for the current style, fades them in over 0.5 s together with any extra object
    /// and info text, and then sets up the buttons.
    /// </summary>
    public void ShowText() {
        iTween.FadeUpdate(titleLabel.gameObject, 0, 0);
        iTween.FadeUpdate(messageLabel.gameObject, 0, 0);
        titleLabel.text = LanguageScript.GetText(LanguageScript.StringType.OverlayTitles, (int)style);
        if (style == OverlayStyle.LanguageMessage) {
            languageMenu.Reset();
        } else if (style == OverlayStyle.TipMessage) {
			if(AppController.Default.HighScore < tipScoreLimit1){
            string tip = GetTip(0);
            if (tip != null) {
                messageLabel.text = tip;
            } else {
                int i = Random.Range(0, imageTips.Length);
                imageTips[i].SetActive(true);
                titleLabel.gameObject.SetActive(true);
                titleLabel.text = LanguageScript.GetText(LanguageScript.StringType.ImageTipTitles, i);
            }
            }else if(AppController.Default.HighScore >= tipScoreLimit1 && AppController.Default.HighScore < tipScoreLimit2){
			    string tip = GetTip(1);
	            if (tip != null) {
	                messageLabel.text = tip;
	            } else {
	                int i = Random.Range(0, imageTips.Length);
	                imageTips[i].SetActive(true);
	                titleLabel.gameObject.SetActive(true);
	                titleLabel.text = LanguageScript.GetText(LanguageScript.StringType.ImageTipTitles, i);
	            }
			}else if(AppController.Default.HighScore >= tipScoreLimit2){
			  	// GetTip skips its random null for category 2, so this branch has no image
			  	// fallback.
			  	messageLabel.text = GetTip(2);
			}
        } else {
		
            messageLabel.text = LanguageScript.GetText(LanguageScript.StringType.OverlayMessages, (int)style);
        }
        iTween.FadeTo(titleLabel.gameObject, 1, 0.5f);
        iTween.FadeTo(messageLabel.gameObject, 1, 0.5f);
        // Same lookup as in HideText, so the object faded in here is the one faded out there.
        int extraIndex = extra[(int)style];
        if (extraIndex >= 0 && extraIndex < extraObjects.Length) {
            GameObject obj = extraObjects[extraIndex];
            iTween.FadeUpdate(obj, 0, 0);
            obj.SetActive(true);
            iTween.FadeTo(obj, 1, 0.5f);
        }
        if (style == OverlayStyle.Missions) {
            missionTree.SetLevel(AppController.Default.Levels);
            missionTree.Run();
        }
        // These end-of-session styles also run the mission tree at the current level count.
        if (style == OverlayStyle.SessionDone || style == OverlayStyle.BombEnding || style == OverlayStyle.BombRewindEnding || style == OverlayStyle.TableFillup) {
            missionTree.SetLevel(AppController.Default.Levels);
            missionTree.Run();
        }
        if (showInfo[(int)style]) {
            iTween.FadeUpdate(infoText, 0, 0);
            infoText.SetActive(true);
            iTween.FadeTo(infoText, 1, 0.5f);
        }
        ShowButtons(style);
    }
    /// <summary>
    /// Clears all content at once and starts the shrink at -0.8 per step, twice the grow speed.
    /// From 17 it passes below zero on step 22. The collider is switched off at the same moment.
    /// </summary>
    public void HideBubbles() {
        titleLabel.text = string.Empty;
        messageLabel.text = string.Empty;
        okButton.gameObject.SetActive(false);
        cancelButton.gameObject.SetActive(false);
        foreach (GameObject obj in extraObjects) {
            if (obj != null) {
                obj.SetActive(false);
            }
        }
        foreach (GameObject obj in imageTips) {
            obj.SetActive(false);
        }
        infoText.SetActive(false);
        currentTransition = 2;
        modifier = -0.8f;
        overlayCollider.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the cancel handler first. The OK handler is copied and cleared before SendMessage, so
    /// the receiver can set new handlers. With no OK handler the overlay hides.
    /// </summary>
    public void DidTapOkButton() {
        Debug.Log("OverlayScript.DidTapOkButton() - okCallbackTarget: " + okCallbackTarget + ", okCallbackMethod: " + okCallbackMethod);
        SetTapCallback(1, null, null);
        if (okCallbackTarget != null && okCallbackMethod != null) {
            GameObject target = okCallbackTarget;
            string method = okCallbackMethod;
            SetTapCallback(0, null, null);
            target.SendMessage(method);
        } else {
            Hide();
        }
    }
    /// <summary>
    /// Mirror of DidTapOkButton: the OK handler is cleared and the cancel handler is used once.
    /// </summary>
    public void DidTapCancelButton() {
        Debug.Log("OverlayScript.DidTapCancelButton() - cancelCallbackTarget: " + cancelCallbackTarget + ", cancelCallbackMethod: " + cancelCallbackMethod);
        SetTapCallback(0, null, null);
        if (cancelCallbackTarget != null && cancelCallbackMethod != null) {
            GameObject target = cancelCallbackTarget;
            string method = cancelCallbackMethod;
            SetTapCallback(1, null, null);
            target.SendMessage(method);
        } else {
            Hide();
        }
    }

    /// <summary>
    /// True once shown and also during any transition, including the shrink.
    /// </summary>
    public bool IsShowing {
        get { return isShowing || currentTransition != 0; }
    }
    /// <summary>
    /// For categories 0 and 1, Random.Range(0,2) yields 0 or 1, so null comes back half the time
    /// and lets ShowText pick an image tip. Every other category goes straight to LanguageScript.
    /// </summary>
    string GetTip(int category) {
        if (category == 0 || category == 1) {
            if (Random.Range(0,2) == 0) {
                return null;
            }
        }
        return LanguageScript.GetTip(category);
    }
    /// <summary>
    /// With isSwitching the content of a shown overlay is swapped, as in Switch. Otherwise the
    /// bubbles jump to full size with no grow, DidFinishTransition fires and clears any pending
    /// Show callback, and the text follows 0.2 s later.
    /// </summary>
    public void ShowDailyBonus(int day, bool isSwitching = false) {
        if (isSwitching) {
			HideText();
			style = OverlayStyle.DailyBonusMessage;
			currentTransition = 1;
			ObjectController.Default.CallBack(gameObject, "ShowText", 1.0f);
            bonusMenu.SetState(day);
		} else {

			overlayCollider.gameObject.SetActive(true);
	        ResetPositions();
	        bonusMenu.SetState(day);
	        currentSize = maxSize;
	        DidFinishTransition();
	        isShowing = true;
	        for (int i = 0; i < bubbles.Length; i++) {
	            bubbles[i].localScale = new Vector3(currentSize, currentSize, 1);
	        }
	        style = OverlayStyle.DailyBonusMessage;
	        ObjectController.Default.CallBack(gameObject, "ShowText", 0.2f);
		}
    }

    public OverlayStyle GetStyle()
    {
        return style;   
    }

    #region IsButtonDelegate implementation
    public void DidPressButton (int index)
    {
        
    }
    /// <summary>
    /// Index 1 is OK and 2 is cancel; other indices do nothing.
    /// </summary>
    public void DidReleaseButton (int index)
    {
        if (index == 1) {
            DidTapOkButton();
        } else if (index == 2) {
            DidTapCancelButton();
        }
    }
    #endregion
}
