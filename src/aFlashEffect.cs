/*
 * Pulses a game object's alpha between 0 and 1 until told to stop. Awake sets the starting alpha
 * from currentPhase, StartFlashing begins the opposite fade, and FadeOut and FadeIn then call each
 * other by name through iTween's onComplete.
 */
using UnityEngine;

public class aFlashEffect : MonoBehaviour
{
    public FadePhase currentPhase;
    
    public float fadeInDelay = 0.25f;
    public float fadeInTime = 0.75f;
    public float fadeOutDelay = 0.25f;
    public float fadeOutTime = 0.75f;
    
    bool shouldFade;
    FadePhase stopPhase;
    
    void Awake()
    {
        shouldFade = false;
        stopPhase = FadePhase.FadedOut;
        
        // A time of 0 applies the alpha at once, so the object starts fully shown or fully hidden.
        if(currentPhase == FadePhase.FadedIn)
        {
            iTween.FadeUpdate(this.gameObject, 1.0f, 0.0f);
        }
        else
        {
            iTween.FadeUpdate(this.gameObject, 0.0f, 0.0f);
        }
    }
    
    public void StartFlashing()
    {
        // A second call while flashing is ignored, so two fade chains never run side by side.
        if(shouldFade == true)
            return;
    
        this.gameObject.SetActive(true);
        shouldFade = true;
        
        if(currentPhase == FadePhase.FadedIn)
        {
            FadeOut();
        }
        else
        {
            FadeIn();
        }
    }
    
    public void StopFlashing(FadePhase stopPhase)
    {
        shouldFade = false;
        this.stopPhase = stopPhase;
    }
    
    void FadeOut()
    {
        // After StopFlashing with FadedIn, the chain ends here and leaves the object fully
        // visible; FadeIn does the same for FadedOut.
        if(shouldFade == false && stopPhase == FadePhase.FadedIn)
            return;
    
        // With the default values, each half-cycle takes a 0.25 s delay plus a 0.75 s fade, so one
        // full flash lasts 2 s.
        iTween.FadeTo(this.gameObject, iTween.Hash(
                                              "alpha"           , 0.0f,
                                              "time"            , fadeOutTime,
                                              "delay"           , fadeOutDelay,
                                              "onComplete"      , "FadeIn",
                                              "onCompleteTarget", this.gameObject));
    }
    
    void FadeIn()
    {
        if(shouldFade == false && stopPhase == FadePhase.FadedOut)
            return;
    
        iTween.FadeTo(this.gameObject, iTween.Hash(
                                              "alpha"           , 1.0f,
                                              "time"            , fadeInTime,
                                              "delay"           , fadeInDelay,
                                              "onComplete"      , "FadeOut",
                                              "onCompleteTarget", this.gameObject));
    }
}
