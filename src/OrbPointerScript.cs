/*
 * Shows a pointer that flashes over one of fourteen fixed spots chosen by a phase number.
 * StartFlashing asks ObjectController to call BeginFlashing. BeginFlashing moves the pointer, sets
 * shouldFade and starts one of two loops, which iTween chains through onComplete callbacks named
 * by string. Style 1 grows and shrinks the ring, then blinks the circle before repeating, and
 * style 2 only pulses the ring. StopFlashing lets a loop die out, while Stop fades the whole
 * pointer out and destroys it.
 */
using UnityEngine;

public class OrbPointerScript : MonoBehaviour
{
	private const float pointerDepth = -2.1f;
	public SpriteRenderer ring;
	public SpriteRenderer circle;

	private float fadeInTime = 0.5f;
	/// <summary>
	/// This field is never assigned, so it stays zero and the ring grows with no delay.
	/// </summary>
	private float fadeInDelay;
	private float fadeOutDelay = 0.25f;
	private float fadeOutTime = 0.5f;
	private bool shouldFade;
	private int flashCount;
	private int style;

	// Use this for initialization
	void Awake()
	{
		// The ring starts at zero scale and the circle fully transparent, so nothing shows until a
		// loop begins.
		shouldFade = false;
		iTween.ScaleUpdate(ring.gameObject, Vector3.zero, 0f);
		iTween.FadeUpdate(circle.gameObject, 0f, 0f);
	}

	public void StartFlashing(int phase, float delay)
	{
		ObjectController.Default.CallBack(this.gameObject, "BeginFlashing", phase, delay);
	}

	public void BeginFlashing(int phase)
	{
		// A pointer that is already flashing ignores new phases, so StopFlashing has to run before
		// the pointer can be moved.
		if(shouldFade)
			return ;

		// Phases 0 to 2 choose style 1 and phases 3 to 7 choose style 2. Phases 8 to 13 leave
		// style unchanged; on a fresh pointer it is 0, which takes the ring-only branch.
		switch(phase)
		{
		case 0:
			this.transform.position = new Vector3(-3.021278f, 3.21f, pointerDepth);
			style = 1;
			break;
		case 1:
			this.transform.position = new Vector3(3.01752f, -1.583858f, pointerDepth);
			style = 1;
			break;
		case 2:
			this.transform.position = new Vector3(-3.029521f, 2.002685f, pointerDepth);
			style = 1;
			break;
		case 3:
			this.transform.position = new Vector3(-0.6247815f, 3.21f, pointerDepth);
			style = 2;
			break;
		case 4:
			this.transform.position = new Vector3(0.616612f, -0.3979245f, pointerDepth);
			style = 2;
			break;
		case 5:
			this.transform.position = new Vector3(-0.6232205f, -0.3998184f, pointerDepth);
			style = 2;
			break;
		case 6:
			this.transform.position = new Vector3(1.775137f, -0.3998184f, pointerDepth);
			style = 2;
			break;
		case 7:
			this.transform.position = new Vector3(3.01949f, -0.3998184f, pointerDepth);
			style = 2;
			break;
		case 8:
			this.transform.position = new Vector3(-2.5f, -5.8f, pointerDepth);
			break;
		case 9:
			this.transform.position = new Vector3(-4.15995f, 0.7967211f, pointerDepth);
			break;
		case 10:
			this.transform.position = new Vector3(-0.5917597f, 0.8209168f, pointerDepth);
			break;
		case 11:
			this.transform.position = new Vector3(1.749356f, 3.244842f, pointerDepth);
			break;
		case 12:
			this.transform.position = new Vector3(0.6477287f, 1.952455f, pointerDepth);
			break;
		case 13:
			this.transform.position = new Vector3(2.5f, -5.8f, pointerDepth);
			break;
		// Any other phase returns before shouldFade is set, so no loop starts.
		default:
			return;
		}
		shouldFade = true;
		if(style == 1)
			this.FadeIn();
		else
			this.FadeInRingOnly();
	}

	public void StopFlashing()
	{
		// Clearing the flag ends the loop at the next FadeIn or FadeInRingOnly, so the current tween
		// cycle still finishes.
		shouldFade = false;
	}

	public void Stop()
	{
		shouldFade = false;
		// Clearing shouldFade first stops the loop from restarting during the half-second fade.
		// When the fade completes, Terminate destroys the pointer.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0f, "time", 0.5f, "onComplete", "Terminate", "onCompleteTarget", gameObject));
	}

	private void Terminate()
	{
		Destroy(this.gameObject);
	}

	private void FadeIn()
	{
		if(!shouldFade)
			return ;
			
		iTween.ScaleTo(ring.gameObject, iTween.Hash("scale", Vector3.one, "time", fadeInTime, "delay", fadeInDelay, "onComplete", "FadeOut", "onCompleteTarget", gameObject));
	}
	
	private void FadeOut()
	{
		// The ring shrinks while the circle fades in, and both wait fadeOutDelay first. Resetting
		// flashCount starts the count that FlashOut checks.
		iTween.ScaleTo(ring.gameObject, iTween.Hash("scale", Vector3.zero, "time", fadeOutTime, "delay", fadeOutDelay, "onComplete", "FlashOut", "onCompleteTarget", gameObject));
		iTween.FadeTo(circle.gameObject, iTween.Hash("alpha", 1f, "time", fadeOutTime, "delay", fadeOutDelay));
		flashCount = 0;
	}
	
	private void FlashIn()
	{
		iTween.FadeTo(circle.gameObject, iTween.Hash("alpha", 0f, "time", 0.2f, "onComplete", "FlashOut", "onCompleteTarget", gameObject));
		flashCount++;
	}
	
	private void FlashOut()
	{
		// Starting from flashCount 0, the chain runs FlashOut then FlashIn three times (counts 1,
		// 2, 3) and blinks the circle out each time. At 3 the ring cycle restarts, with the circle
		// left transparent.
		if(flashCount >= 3)
			this.FadeIn();
		else
			iTween.FadeTo(circle.gameObject, iTween.Hash("alpha", 1f, "time", 0.2f, "onComplete", "FlashIn", "onCompleteTarget", gameObject));
	}

	private void FadeInRingOnly()
	{
		if(!shouldFade)
			return ;
		
		// The ring-only loop grows and shrinks the ring, and shouldFade is checked only at each
		// grow step.
		iTween.ScaleTo(ring.gameObject, iTween.Hash("scale", Vector3.one, "time", fadeInTime, "delay", fadeInDelay, "onComplete", "FadeOutRingOnly", "onCompleteTarget", gameObject));
	}
	
	private void FadeOutRingOnly()
	{
		iTween.ScaleTo(ring.gameObject, iTween.Hash("scale", Vector3.zero, "time", fadeOutTime, "delay", fadeOutDelay, "onComplete", "FadeInRingOnly", "onCompleteTarget", gameObject));
	}

}
